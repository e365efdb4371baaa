using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;

namespace Enterprise.Tests.Ticket
{
    /// <summary>
    /// An uploaded file as ASP.NET hands it to FileManageService.UploadFile. HttpPostedFile has no
    /// public constructor, so it is made through Mono's internal one (name, type, stream, offset, length).
    /// </summary>
    internal static class PostedFile
    {
        public static HttpPostedFile Of(string name, byte[] content)
        {
            ConstructorInfo constructor = typeof(HttpPostedFile).GetConstructors(BindingFlags.Instance | BindingFlags.NonPublic)
                .First(c => c.GetParameters().Length == 5);
            return (HttpPostedFile)constructor.Invoke(new object[] { name, "application/octet-stream", new MemoryStream(content), 0L, (long)content.Length });
        }
    }
}
