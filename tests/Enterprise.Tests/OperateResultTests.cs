using OperateResult;
using Xunit;

namespace Enterprise.Tests
{
    public class OperateResultTests
    {
        [Fact]
        public void NewStatusStartsAsFailWhileDefaultCodeIsSuccess()
        {
            var status = new OperateStatus();
            Assert.Equal(OperateStatusCode.Fail, status.OperateStatusCode);
            Assert.Null(status.OperateStatusData);
            Assert.Equal(OperateStatusCode.Success, default(OperateStatusCode));
            var given = new OperateStatus(OperateStatusCode.Success, null, null);
            Assert.Null(given.OperateStatusMessage);
        }
    }
}
