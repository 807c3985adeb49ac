/*
 * A sealed class holding one public string field, Payload.
 */
namespace App.Resources
{
    internal sealed class SegmentDownloader
    {
        public string Payload;
    }
}
