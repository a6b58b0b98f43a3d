/*
 * Outcome of a port or device operation: a success flag and a readable message.
 */
namespace FDataSdKartRepair
{
    public class NIslemSonuc
    {
        public NIslemSonuc()
        {
        }

        public NIslemSonuc(bool isSuccess, string message)
        {
            IsSuccess = isSuccess;
            Message = message;
        }

        public bool IsSuccess { get; set; }

        public string Message { get; set; }
    }
}
