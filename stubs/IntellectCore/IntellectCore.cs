// Stand-in for the Intellect host core and its video server. It plays a script, a plain text file
// of one command a line, to the programs that connect to it through the IIDK connector stand-in
// (stubs/IntellectConnector), and prints every line they send:
//   listen <port>                      accept connections on 127.0.0.1:<port>
//   wait <connection>                  until such a connection has said HELLO
//   sleep <milliseconds>
//   msg <connection> <message>         a host message, TYPE|ID|ACTION|name<value>,...
//   frame <connection> <image> <subtitle message>
//                                      a video frame from an image file (path relative to the
//                                      script) stamped with the current time
// A connection is named by the id it said HELLO with, or by :<port> for those on that port.
// Lines that start with # and blank lines are skipped. "IntellectCore --image <file> <text>"
// writes a JPEG face picture with the text on it, for making frames; one text, one person.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace IntellectStandIn
{
    internal static class IntellectCore
    {
        private static readonly List<Tuple<string, int, StreamWriter>> _connections = new List<Tuple<string, int, StreamWriter>>();

        private static int Main(string[] args)
        {
            if (args.Length == 3 && args[0] == "--image")
            {
                makeImage(args[1], args[2]);
                return 0;
            }
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: IntellectCore <script> | IntellectCore --image <file.jpg> <text>");
                return 2;
            }
            var folder = Path.GetDirectoryName(Path.GetFullPath(args[0]));
            foreach (var line in File.ReadAllLines(args[0]).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")))
            {
                var parts = line.Split(new[] { ' ' }, 4);
                switch (parts[0])
                {
                    case "listen":
                        listen(int.Parse(parts[1]));
                        break;
                    case "wait":
                        while (writers(parts[1]).Count == 0)
                        {
                            Thread.Sleep(100);
                        }
                        break;
                    case "sleep":
                        Thread.Sleep(int.Parse(parts[1]));
                        break;
                    case "msg":
                        send(parts[1], "MSG " + line.Split(new[] { ' ' }, 3)[2]);
                        break;
                    case "frame":
                        var image = Convert.ToBase64String(File.ReadAllBytes(Path.Combine(folder, parts[2])));
                        send(parts[1], "FRAME " + DateTime.Now.ToString("o", CultureInfo.InvariantCulture) + " " + image + " " + parts[3]);
                        break;
                    default:
                        throw new ArgumentException("Unknown script command: " + line);
                }
            }
            Console.WriteLine("script done");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        private static void listen(int port)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            // A port just left by an earlier run can be taken again at once.
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
            Console.WriteLine("listening on " + port);
            new Thread(() =>
            {
                while (true)
                {
                    var client = listener.AcceptTcpClient();
                    new Thread(() => serve(client, port)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        private static void serve(TcpClient client, int port)
        {
            var reader = new StreamReader(client.GetStream());
            var writer = new StreamWriter(client.GetStream()) { AutoFlush = true };
            var id = "?";
            try
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.StartsWith("HELLO "))
                    {
                        id = line.Substring(6);
                        lock (_connections)
                        {
                            _connections.Add(Tuple.Create(id, port, writer));
                        }
                    }
                    Console.WriteLine(id + ": " + line);
                }
            }
            catch (IOException)
            {
            }
            lock (_connections)
            {
                _connections.RemoveAll(c => c.Item3 == writer);
            }
            Console.WriteLine(id + " disconnected");
        }

        private static List<StreamWriter> writers(string id)
        {
            lock (_connections)
            {
                return _connections.Where(c => c.Item1 == id || ":" + c.Item2 == id).Select(c => c.Item3).ToList();
            }
        }

        private static void send(string id, string line)
        {
            foreach (var writer in writers(id))
            {
                lock (writer)
                {
                    writer.WriteLine(line);
                }
            }
        }

        private static void makeImage(string file, string text)
        {
            using (var bitmap = new Bitmap(160, 200))
            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.LightGray);
                graphics.FillEllipse(Brushes.Tan, 20, 20, 120, 160);
                // The eyes and mouth follow from the text: pictures with one text show one person.
                var person = text.Aggregate(17, (hash, c) => hash * 31 + c) & int.MaxValue;
                int eyeLeft = 42 + person % 12, eyeTop = 62 + person / 12 % 16, mouthTop = 105 + person / 192 % 16;
                graphics.FillEllipse(Brushes.Black, eyeLeft, eyeTop, 15, 10);
                graphics.FillEllipse(Brushes.Black, 145 - eyeLeft, eyeTop, 15, 10);
                graphics.DrawArc(Pens.Brown, 55, mouthTop, 50, 30, 20, 140);
                graphics.DrawString(text, SystemFonts.DefaultFont, Brushes.Blue, 5, 185);
                bitmap.Save(file, ImageFormat.Jpeg);
            }
        }
    }
}
