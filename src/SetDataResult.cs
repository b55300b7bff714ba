namespace TubeStar
{
    /// <summary>
    /// Game Jolt's answer to a data store call.
    /// </summary>
    public class SetDataResult
    {
        public SetDataResponse Response { get; set; }
    }

    public class SetDataResponse
    {
        public bool Success { get; set; }

        public string Message { get; set; }
    }
}
