// Stand-in for the MES server, which cannot be had here: an HttpListener that answers the PDA
// proxy's SOAP calls at services/PDAService from the seed data in data.json, keeping in memory
// what the commits change, and serves the files under static/.
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Xml;

namespace PDAService
{
    public class PDAServer
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string folder;
        private readonly PDAService service;

        public PDAServer(string prefix, string folder)
        {
            this.folder = folder;
            service = new PDAService(Path.Combine(folder, "data.json"));
            listener.Prefixes.Add(prefix);
        }

        public void Start()
        {
            listener.Start();
            listener.BeginGetContext(OnContext, null);
        }

        public void Stop()
        {
            listener.Close();
        }

        private void OnContext(IAsyncResult ar)
        {
            HttpListenerContext context;
            try
            {
                context = listener.EndGetContext(ar);
                listener.BeginGetContext(OnContext, null);
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                string path = context.Request.Url.AbsolutePath;
                if (path.EndsWith("/services/PDAService"))
                    Soap(context);
                else
                    Static(context, path);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                context.Response.StatusCode = 500;
            }
            context.Response.Close();
        }

        private void Static(HttpListenerContext context, string path)
        {
            int at = path.IndexOf("/static/");
            string file = at < 0 ? null : Path.Combine(folder, "static", path.Substring(at + 8));
            if (file == null || file.Contains("..") || !File.Exists(file))
            {
                context.Response.StatusCode = 404;
                return;
            }
            byte[] body = File.ReadAllBytes(file);
            context.Response.OutputStream.Write(body, 0, body.Length);
        }

        private void Soap(HttpListenerContext context)
        {
            XmlDocument request = new XmlDocument();
            request.Load(context.Request.InputStream);
            XmlElement body = (XmlElement)request.GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/")[0];
            XmlElement operation = FirstElement(body);
            var args = new System.Collections.Generic.List<string>();
            foreach (XmlNode arg in operation.ChildNodes)
                if (arg is XmlElement)
                    args.Add(arg.InnerText);
            MethodInfo method = typeof(PDAService).GetMethod(operation.LocalName);
            object result;
            lock (service)
                result = method.Invoke(service, new object[] { args.ToArray() });
            Console.WriteLine(operation.LocalName + " " + string.Join(",", args) + " -> " + (result is string[] ? string.Join(",", (string[])result) : result));

            MemoryStream buffer = new MemoryStream();
            using (XmlWriter w = XmlWriter.Create(buffer, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                w.WriteStartElement("soap", "Envelope", "http://schemas.xmlsoap.org/soap/envelope/");
                w.WriteStartElement("soap", "Body", "http://schemas.xmlsoap.org/soap/envelope/");
                w.WriteStartElement("ns2", operation.LocalName + "Response", operation.NamespaceURI);
                foreach (string value in result is string[] ? (string[])result : new[] { (string)result })
                    w.WriteElementString("return", "", value);
                w.WriteEndDocument();
            }
            context.Response.ContentType = "text/xml; charset=utf-8";
            buffer.WriteTo(context.Response.OutputStream);
        }

        private static XmlElement FirstElement(XmlNode node)
        {
            foreach (XmlNode child in node.ChildNodes)
                if (child is XmlElement)
                    return (XmlElement)child;
            return null;
        }

        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:7775/MES/";
            PDAServer server = new PDAServer(prefix, AppDomain.CurrentDomain.BaseDirectory);
            server.Start();
            Console.WriteLine("PDAService stand-in listening on " + prefix);
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }
    }
}
