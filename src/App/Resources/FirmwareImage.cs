/*
 * Holds one firmware image as separate byte arrays for its parts, plus status flags; it has no
 * behavior, and all fields start null or false until assigned.
 */
namespace App.Resources
{
    internal sealed class FirmwareImage
    {
        public byte[] BootHeader;
        public byte[] BootLoader;
        public byte[] SignatureData;
        public byte[] ChecksumData;
        public byte[] ImageData;
        public bool IsEncrypted;
        public bool IsCompressed;
        public bool HasBootLoader;
        public bool IsSigned;
        public bool IsVerified;
        public bool IsValid;
    }
}
