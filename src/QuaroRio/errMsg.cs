/*
 * Turns a numeric error code into message text; unlisted codes become "Error " followed by the
 * number.
 */
namespace QuaroRio
{
    public static class errMsg
    {
        public static string errMsgTable(int code)
        {
            switch (code)
            {
                case 103: return "Not Found";
                case 106: return "GPS Not Found";
                case 107: return "DB Not Found";
                default: return "Error " + code;
            }
        }
    }
}
