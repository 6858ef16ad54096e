/*
 * Shows a command being done, undone and redone through a started command center: after each
 * request the example waits for the center to report idle before it prints the list.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DORLAFEN_Command;

namespace Example
{
    internal static class CommandExample
    {
        private class AddItemCommand : DORLAFEN_Command.DORLAFEN_Command
        {
            private readonly List<string> _items;
            private readonly string _item;
            /// <summary>
            /// Setting m_IsCanUndo marks the command as undoable.
            /// </summary>
            public AddItemCommand(List<string> items, string item) { _items = items; _item = item; m_IsCanUndo = true; }
            public override void Do() { _items.Add(_item); }
            /// <summary>
            /// List.Remove drops the first matching string, so with duplicates Undo removes the
            /// earliest copy, not necessarily the one this command added.
            /// </summary>
            public override void Undo() { _items.Remove(_item); }
        }

        public static void Run()
        {
            List<string> items = new List<string>();
            DORLAFEN_CommandCenter center = new DORLAFEN_CommandCenter();
            center.Start();
            new AddItemCommand(items, "tube 1").Send();
            Wait(center);
            Console.WriteLine("after do: [" + string.Join(", ", items) + "]");
            center.Undo();
            Wait(center);
            Console.WriteLine("after undo: [" + string.Join(", ", items) + "]");
            center.Redo();
            Wait(center);
            Console.WriteLine("after redo: [" + string.Join(", ", items) + "]");
            center.Stop();
        }

        private static void Wait(DORLAFEN_CommandCenter center)
        {
            // Sleeps 100 ms, then polls IsIdle every 10 ms with no timeout, so a center that never
            // goes idle blocks here forever.
            Thread.Sleep(100);
            while (!center.IsIdle()) Thread.Sleep(10);
        }
    }
}
