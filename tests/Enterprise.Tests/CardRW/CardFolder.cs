using System;
using System.IO;
using Xunit;

namespace Enterprise.Tests.CardRW
{
    /// <summary>
    /// The device stand-ins keep their cards in the folder named by CARDRW_CARDS; every test gets
    /// a fresh one, so a blank card lies on the reader. The stand-ins hold process-wide state,
    /// hence one collection for every CardRW test.
    /// </summary>
    internal sealed class CardFolder : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "cardrw-" + Guid.NewGuid().ToString("N"));

        public CardFolder()
        {
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("CARDRW_CARDS", dir);
        }

        public string File(string name) => Path.Combine(dir, name);

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("CARDRW_CARDS", null);
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }
    }

    [CollectionDefinition("CardRW devices", DisableParallelization = true)]
    public class CardRWDevices
    {
    }
}
