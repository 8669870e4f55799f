// Stand-in for the feedback server that PublicAdForm posts to, which is not here. It runs on this
// machine, takes the posted identifier (Iden) and description (Mesage), keeps them, and answers
// "0" when both are there and "1" when not, as the form expects.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

namespace FeedbackServer
{
    public class FeedbackServer
    {
        private readonly HttpListener listener = new HttpListener();

        /// <summary>The identifier and description of each message taken, in order.</summary>
        public readonly List<KeyValuePair<string, string>> Messages = new List<KeyValuePair<string, string>>();

        /// <summary>Listens on the prefix, e.g. http://127.0.0.1:8086/, until Stop.</summary>
        public FeedbackServer(string prefix)
        {
            listener.Prefixes.Add(prefix);
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                string body = new StreamReader(context.Request.InputStream, Encoding.Default).ReadToEnd();
                NameValueCollection fields = HttpUtility.ParseQueryString(body, Encoding.Default);
                string answer = "1";
                if (!string.IsNullOrEmpty(fields["Iden"]) && !string.IsNullOrEmpty(fields["Mesage"]))
                {
                    lock (Messages) Messages.Add(new KeyValuePair<string, string>(fields["Iden"], fields["Mesage"]));
                    Console.WriteLine("{0}: {1}", fields["Iden"], fields["Mesage"]);
                    answer = "0";
                }
                byte[] reply = Encoding.Default.GetBytes(answer);
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            }
        }

        public static void Main(string[] args)
        {
            FeedbackServer server = new FeedbackServer(args.Length > 0 ? args[0] : "http://127.0.0.1:8086/");
            server.Start();
            Console.WriteLine("Feedback stand-in listening until stopped.");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
