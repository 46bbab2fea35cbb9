// 替身：公司服务器上承载 companyService 站点的 IIS（此处不可得；Debian 的 xsp4 在这个 Mono 上起不来）。
// 在 127.0.0.1:8888 上用 HttpListener 收请求，交给 System.Web 的 HttpRuntime 处理，
// 于是 /companyService/Service.asmx（及 ?wsdl）可用。站点目录是本程序所在 bin/ 的上一级
// （那里有 Service.asmx、Web.config，bin/ 里有 companyService.dll）。用法：mono companyServiceHost.exe [前缀，默认 http://127.0.0.1:8888/]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace companyService.Host
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8888/";
            string bin = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
            string site = Path.GetDirectoryName(bin);
            Console.WriteLine("companyService: " + prefix + "companyService/Service.asmx  (" + site + ")");
            // bin/ 里的程序集重新构建后 ASP.NET 会卸载应用域；那时用新的程序集另起一个。
            while (true)
            {
                try { ((Server)ApplicationHost.CreateApplicationHost(typeof(Server), "/companyService", site)).Run(prefix); }
                catch (AppDomainUnloadedException) { Console.WriteLine("companyService: 重新载入"); }
                Thread.Sleep(1000);
            }
        }
    }

    /// <summary>在 ASP.NET 应用域里运行：收请求并交给 HttpRuntime。</summary>
    public class Server : MarshalByRefObject
    {
        public override object InitializeLifetimeService() { return null; }

        public void Run(string prefix)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            AppDomain.CurrentDomain.DomainUnload += (s, e) => listener.Close();
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ =>
                {
                    try { HttpRuntime.ProcessRequest(new Request(ctx)); }
                    catch (Exception e) { Console.Error.WriteLine(e); try { ctx.Response.Abort(); } catch { } }
                });
            }
        }
    }

    /// <summary>把一个 HttpListenerContext 表示成 ASP.NET 的请求；回应先收在内存里，结束时一次写出。</summary>
    class Request : SimpleWorkerRequest
    {
        readonly HttpListenerContext ctx;
        readonly byte[] body;
        readonly MemoryStream output = new MemoryStream();

        public Request(HttpListenerContext ctx)
            : base(Page(ctx), ctx.Request.Url.Query.TrimStart('?'), null)
        {
            this.ctx = ctx;
            var ms = new MemoryStream();
            ctx.Request.InputStream.CopyTo(ms);
            body = ms.ToArray();
        }

        static string Page(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath;
            string app = HttpRuntime.AppDomainAppVirtualPath.TrimEnd('/') + "/";
            return path.StartsWith(app, StringComparison.OrdinalIgnoreCase) ? path.Substring(app.Length) : path.TrimStart('/');
        }

        public override string GetHttpVerbName() { return ctx.Request.HttpMethod; }
        public override string GetHttpVersion() { return "HTTP/" + ctx.Request.ProtocolVersion; }
        public override string GetRawUrl() { return ctx.Request.RawUrl; }
        public override string GetRemoteAddress() { return ctx.Request.RemoteEndPoint.Address.ToString(); }
        public override int GetRemotePort() { return ctx.Request.RemoteEndPoint.Port; }
        public override string GetLocalAddress() { return ctx.Request.LocalEndPoint.Address.ToString(); }
        public override int GetLocalPort() { return ctx.Request.LocalEndPoint.Port; }

        public override string GetKnownRequestHeader(int index)
        {
            if (index == HeaderContentLength) return body.Length.ToString();
            return ctx.Request.Headers[GetKnownRequestHeaderName(index)];
        }
        public override string GetUnknownRequestHeader(string name) { return ctx.Request.Headers[name]; }
        public override string[][] GetUnknownRequestHeaders()
        {
            var list = new List<string[]>();
            foreach (string name in ctx.Request.Headers.AllKeys)
                if (GetKnownRequestHeaderIndex(name) < 0) list.Add(new[] { name, ctx.Request.Headers[name] });
            return list.ToArray();
        }

        public override byte[] GetPreloadedEntityBody() { return body; }
        public override int GetPreloadedEntityBodyLength() { return body.Length; }
        public override int GetTotalEntityBodyLength() { return body.Length; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override int ReadEntityBody(byte[] buffer, int size) { return 0; }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            ctx.Response.StatusCode = statusCode;
            ctx.Response.StatusDescription = statusDescription;
        }
        public override void SendKnownResponseHeader(int index, string value)
        {
            if (index == HeaderContentLength || index == HeaderTransferEncoding || index == HeaderConnection || index == HeaderKeepAlive) return;
            if (index == HeaderContentType) ctx.Response.ContentType = value;
            else ctx.Response.Headers[GetKnownResponseHeaderName(index)] = value;
        }
        public override void SendUnknownResponseHeader(string name, string value) { ctx.Response.Headers[name] = value; }
        public override void SendResponseFromMemory(byte[] data, int length) { output.Write(data, 0, length); }
        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (var f = File.OpenRead(filename))
            {
                f.Position = offset;
                var buf = new byte[length];
                int got = 0;
                while (got < length) got += f.Read(buf, got, (int)length - got);
                output.Write(buf, 0, buf.Length);
            }
        }
        /// <summary>
        /// Output passed in by file handle is dropped and never reaches the client, while IIS sends
        /// that part of the file.
        /// </summary>
        public override void SendResponseFromFile(IntPtr handle, long offset, long length) { }
        /// <summary>
        /// A flush sends nothing here, so even the output of Response.Flush waits until
        /// EndOfRequest writes the whole buffered body at once, while under IIS a flush sends what
        /// is buffered so far straight to the client.
        /// </summary>
        public override void FlushResponse(bool finalFlush) { }

        public override void EndOfRequest()
        {
            ctx.Response.ContentLength64 = output.Length;
            output.Position = 0;
            output.CopyTo(ctx.Response.OutputStream);
            ctx.Response.Close();
        }
    }
}
