using Devices;
using MasterRoutine.SpaceRelation;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Devices.Tests
{
    /// <summary>
    /// A temp folder holding the socat cable (COM7 and board), the board player on its far end, and
    /// a SmartBoardCard opened on COM7 from that folder (mono opens COM7 as a file in the working
    /// folder). Records the card's events.
    /// </summary>
    internal sealed class BoardBench : IDisposable
    {
        private static readonly object FolderLock = new object();
        private readonly string folder = Path.Combine(Path.GetTempPath(), "board-" + Guid.NewGuid().ToString("N"));
        private readonly PtyCable cable;

        public readonly BoardPlayer Board;
        public readonly SmartBoardCard Card = new SmartBoardCard();
        public readonly List<string> Events = new List<string>();
        public readonly bool Opened;

        public BoardBench(bool playBoard = true)
        {
            Directory.CreateDirectory(folder);
            cable = new PtyCable(folder, "COM7");
            if (playBoard)
            {
                Board = new BoardPlayer(cable.DevicePath);
            }
            Card.InspectEvent += type => Note("Inspect " + type);
            Card.ErrEvent += text => Note(text);
            lock (FolderLock)
            {
                string old = Environment.CurrentDirectory;
                Environment.CurrentDirectory = folder;
                Opened = Card.OpenConnect(7, 115200);
                Environment.CurrentDirectory = old;
            }
        }

        private void Note(string text)
        {
            lock (Events)
            {
                Events.Add(text);
            }
        }

        public string[] EventList()
        {
            lock (Events)
            {
                return Events.ToArray();
            }
        }

        /// <summary>
        /// Waits until the board has recorded count frames and gives them.
        /// </summary>
        public string[] Received(int count)
        {
            SpinWait.SpinUntil(() => Board.Received.Length >= count, 3000);
            return Board.Received;
        }

        public void Dispose()
        {
            Card.StopJob();
            Card.CloseConnect();
            Board?.Dispose();
            cable.Dispose();
            Directory.Delete(folder, true);
        }
    }
}
