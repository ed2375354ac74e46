/*
 * Test helper: the download server on 127.0.0.1 at the address that the program's config names.
 * It serves the files that a test puts into Files, by name, and answers 404 for any other; it notes
 * the name of each request in Requested.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;

namespace App.Tests
{
    internal sealed class LocalServer : IDisposable
    {
        public static readonly string Address = App.Categories.ContentDownloader.httpsUri + App.Resources.StringTable.StringEntry56();
        public static readonly string PackageName = new Uri(App.Resources.StringTable.StringEntry200()).AbsolutePath.Substring(1);

        public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        public readonly List<string> Requested = new List<string>();
        private readonly HttpListener listener = new HttpListener();

        public LocalServer()
        {
            this.listener.Prefixes.Add(Address);
            this.listener.Start();
            this.listener.BeginGetContext(this.OnRequest, null);
        }

        public static byte[] Rtf(string text)
        {
            return System.Text.Encoding.ASCII.GetBytes(@"{\rtf1\ansi{\fonttbl{\f0 Arial;}}\f0 " + text + @"\par}");
        }

        /// <summary>A zip archive of the given entries, each a name and its content.</summary>
        public static byte[] Zip(params KeyValuePair<string, byte[]>[] entries)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                using (ZipArchive archive = new ZipArchive(stream, ZipArchiveMode.Create))
                {
                    foreach (KeyValuePair<string, byte[]> entry in entries)
                    {
                        using (Stream content = archive.CreateEntry(entry.Key).Open())
                            content.Write(entry.Value, 0, entry.Value.Length);
                    }
                }
                return stream.ToArray();
            }
        }

        private void OnRequest(IAsyncResult result)
        {
            HttpListenerContext context;
            try
            {
                context = this.listener.EndGetContext(result);
                this.listener.BeginGetContext(this.OnRequest, null);
            }
            catch (Exception)
            {
                return; // the server was closed
            }
            string name = context.Request.Url.AbsolutePath.Substring(1);
            byte[] body;
            lock (this.Files)
            {
                this.Requested.Add(name);
                this.Files.TryGetValue(name, out body);
            }
            context.Response.StatusCode = body == null ? 404 : 200;
            if (body != null)
            {
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
            }
            context.Response.Close();
        }

        public void Dispose()
        {
            this.listener.Close();
        }
    }
}
