/*
 * Tests the command center, which runs sent commands away from the caller. The tests cover undo
 * and redo of single and composed commands, restarting the center while a command is running, and
 * writing a macro over a longer file. Since commands finish later, each test waits through WaitFor
 * instead of asserting right after Send, and stops the center in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using DORLAFEN_Command;
using Xunit;

namespace Tests
{
    public class CommandTests
    {
        class AppendCommand : DORLAFEN_Command.DORLAFEN_Command
        {
            readonly List<string> _log; readonly string _item;
            /// <summary>
            /// Setting m_IsCanUndo makes the command undoable. The list is locked because Do and
            /// Undo run on the center's thread while the test reads the list.
            /// </summary>
            public AppendCommand(List<string> log, string item) { _log = log; _item = item; m_IsCanUndo = true; }
            public override void Do() { lock (_log) _log.Add(_item); }
            public override void Undo() { lock (_log) _log.Remove(_item); }
        }

        class SlowCommand : DORLAFEN_Command.DORLAFEN_Command
        {
            public volatile bool Started;
            /// <summary>
            /// Started is set before the sleep, so the test knows the command is in progress when
            /// it stops the center.
            /// </summary>
            public override void Do() { Started = true; Thread.Sleep(300); }
        }

        static void WaitFor(Func<bool> done)
        {
            // Polls up to 500 times at 10 ms, about five seconds, then asserts once more so that a
            // timeout fails the test.
            for (int i = 0; i < 500 && !done(); i++) Thread.Sleep(10);
            Assert.True(done());
        }

        [Fact]
        public void CommandIsDoneUndoneAndRedone_ComposedCommandsUndoTogether()
        {
            var log = new List<string>();
            var center = new DORLAFEN_CommandCenter();
            center.Start();
            try
            {
                new AppendCommand(log, "a").Send();
                WaitFor(() => log.Count == 1 && center.IsCanUndo);
                center.Undo();
                WaitFor(() => log.Count == 0 && center.IsCanRedo);
                center.Redo();
                WaitFor(() => log.Count == 1 && !center.IsCanRedo);

                // Begin and End bracket b and c, so a single Undo below removes both and leaves
                // only a.
                DORLAFEN_Command_Compose_Begin.Send();
                new AppendCommand(log, "b").Send();
                new AppendCommand(log, "c").Send();
                DORLAFEN_Command_Compose_End.Send();
                // The test also waits for the center to be idle, so Undo is sent only after the
                // bracketed commands have been handled.
                WaitFor(() => log.Count == 3 && center.IsIdle());
                center.Undo();
                WaitFor(() => log.Count == 1);
                Assert.Equal(new[] { "a" }, log);
            }
            finally { center.Stop(); }
        }

        [Fact]
        public void CommandsRunAfterStopDuringCommandAndRestart()
        {
            var log = new List<string>();
            var center = new DORLAFEN_CommandCenter();
            center.Start();
            try
            {
                var slow = new SlowCommand();
                slow.Send();
                WaitFor(() => slow.Started);
                // The center is stopped while SlowCommand sleeps and is then restarted. The
                // command sent after the short pause must still run.
                center.Stop();
                center.Start();
                Thread.Sleep(100);
                new AppendCommand(log, "a").Send();
                WaitFor(() => log.Count == 1);
            }
            finally { center.Stop(); }
        }

        [Fact]
        public void MacroWrittenOverLongerFileIsReadBack()
        {
            string file = Path.GetTempFileName();
            try
            {
                var macro = new DORLAFEN_CommandMacro();
                for (int i = 0; i < 3; i++) macro.Record(new DORLAFEN_Command.DORLAFEN_Command());
                Assert.True(macro.WriteMacro(file));
                long longLength = new FileInfo(file).Length;
                macro.RecordBegin();
                // RecordBegin starts an empty recording, so this write is shorter than the file
                // already there. The reader's empty result shows that no remains of the longer
                // content are left in the file.
                Assert.True(macro.WriteMacro(file));
                Assert.True(new FileInfo(file).Length < longLength);
                var reader = new DORLAFEN_CommandMacro();
                Assert.True(reader.ReadMacro(file));
                Assert.Empty(reader.GetMacroCommands());
                // The file can still be written after ReadMacro has read it.
                Assert.True(macro.WriteMacro(file));
            }
            finally { File.Delete(file); }
        }
    }
}
