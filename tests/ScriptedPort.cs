/*
 * Fakes ISerialPort for transport tests. Replies queued in the constructor are handed out one per
 * sendPacket, and every sent packet is kept in Sent. OpenResult and CloseResult let a test make
 * opening or closing fail.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using CommandHandler;

namespace Tests
{
    /// <summary>
    /// Test helper: a port that answers each sent packet with the next scripted reply (null: none).
    /// </summary>
    internal class ScriptedPort : ISerialPort
    {
        public readonly Queue<string> Replies = new Queue<string>();
        public readonly List<string> Sent = new List<string>();
        public bool OpenResult = true;
        public bool CloseResult = true;
        private string pending;

        public ScriptedPort(params string[] replies)
        {
            foreach (string reply in replies) Replies.Enqueue(reply);
        }

        public bool Open(Action<object, SerialDataReceivedEventArgs> DataReceivedEvent = null) { return OpenResult; }
        public bool Close() { return CloseResult; }
        public string[] FindComPorts() { return new[] { "COM1" }; }
        public bool SetSerialPortParameters(SerialPortSettings _serialSet) { return true; }
        public bool getSerialError() { return false; }
        public void SaveCommLog() { }
        public void initCommlog() { }
        public string GetCommLog() { return string.Empty; }

        public bool sendPacket(string cmd)
        {
            Sent.Add(cmd);
            // Once the queue is empty, a send leaves no reply pending, and a reply that was not
            // read is dropped at the next send.
            pending = Replies.Count > 0 ? Replies.Dequeue() : null;
            return true;
        }

        public bool getPacket(ref string packet)
        {
            // Each reply can be read once; with none pending the call returns false, which the
            // tests treat as no answer.
            if (pending == null) return false;
            packet = pending;
            pending = null;
            return true;
        }
    }
}
