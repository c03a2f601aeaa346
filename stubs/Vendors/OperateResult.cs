// Stand-in for HslCommunication.OperateResult (result type of the HslCommunication PLC library).
namespace HslCommunication
{
    /// <summary>
    /// This stub has no ErrorCode, which HslCommunication's OperateResult carries beside IsSuccess
    /// and Message.
    /// </summary>
    public class OperateResult
    {
        public bool IsSuccess { get; set; }

        public string Message { get; set; } = "";

        public OperateResult()
        {
        }

        public OperateResult(string message)
        {
            Message = message;
        }

        public static OperateResult CreateSuccessResult()
        {
            return new OperateResult { IsSuccess = true, Message = StringResources.Language.SuccessText };
        }
    }

    public class OperateResult<T> : OperateResult
    {
        public T Content { get; set; }

        public OperateResult()
        {
        }

        public OperateResult(string message) : base(message)
        {
        }

        public static OperateResult<T> CreateSuccessResult(T content)
        {
            return new OperateResult<T> { IsSuccess = true, Content = content, Message = StringResources.Language.SuccessText };
        }
    }
}
