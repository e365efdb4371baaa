using System.Runtime.CompilerServices;

// 测试可把 YunCardPost 的终端端口指向本机的监听端口
[assembly: InternalsVisibleTo("Enterprise.Tests")]
