// Stand-in for the DT.DAD device driver's result types (namespace PELSARA.Lordanor); no device is rebuilt.
namespace PELSARA.Lordanor
{
    /// <summary>
    /// Outcome of one call to the device.
    /// </summary>
    public enum CommunicationResult
    {
        CommunicationSuccess,
        CommunicationFailure
    }

    /// <summary>
    /// A device answer: whether the call went through, and what it read.
    /// </summary>
    public interface IDADResponse<T>
    {
        CommunicationResult CommResult { get; }
        T Data { get; }
    }

    internal class DADResponse<T> : IDADResponse<T>
    {
        public DADResponse(CommunicationResult CommResult, T Data)
        {
            this.CommResult = CommResult;
            this.Data = Data;
        }

        public CommunicationResult CommResult { get; private set; }
        public T Data { get; private set; }
    }
}
