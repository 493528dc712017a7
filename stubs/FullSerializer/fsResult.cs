// Stand-in for FullSerializer's fsResult: the outcome of a serialize or deserialize step.
namespace FullSerializer
{
    public struct fsResult
    {
        private readonly string _message;
        private readonly bool _failed;

        private fsResult(bool failed, string message)
        {
            _failed = failed;
            _message = message;
        }

        public static fsResult Success
        {
            get { return new fsResult(false, null); }
        }

        public static fsResult Fail(string warning)
        {
            return new fsResult(true, warning);
        }

        public bool Succeeded
        {
            get { return !_failed; }
        }

        public bool Failed
        {
            get { return _failed; }
        }

        public string FormattedMessages
        {
            get { return _message ?? string.Empty; }
        }
    }
}
