/*
 * Starts a PDAServer on the fixed local prefix over a folder, by default the test build's folder,
 * and stops it on Dispose.
 */
using System;
using PDAService;

namespace WelriBex.Tests
{
    // the MES server stand-in on 127.0.0.1, fresh from its seed data
    public sealed class Server : IDisposable
    {
        public const string Prefix = "http://127.0.0.1:7775/MES/";
        private readonly PDAServer server;

        public Server() : this(AppDomain.CurrentDomain.BaseDirectory) { }

        internal Server(string folder)
        {
            server = new PDAServer(Prefix, folder);
            server.Start();
        }

        public void Dispose() { server.Stop(); }
    }
}
