/*
 * Builds spaces from rows of text and reaches into the forms under test by reflection, reading
 * private fields and calling private handlers such as the viewer's timer tick and key events.
 * Bullets are placed by raising and lowering the space's kill counts around viewer ticks, and
 * Answers closes modal dialogs one per timer tick with queued replies.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using CSnipes;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CSnipes.Tests
{
    /// <summary>
    /// Helpers: spaces drawn from text, and the private parts of the forms.
    /// </summary>
    static class World
    {
        /// <summary>
        /// A space drawn from rows of text, '#' a wall unit; each side a multiple of Space.GridCellSize.
        /// </summary>
        public static Space Map(params string[] Rows)
        {
            // The grid is sized in cells, the text in units; every cell wall is opened, then each
            // unit the text covers is set in the private walls array, which comes back by
            // reference so writes change the Space.
            Grid g = new Grid(Rows[0].Length / Space.GridCellSize, Rows.Length / Space.GridCellSize, 0);
            for (int x = 0; x < g.Width; x++)
                for (int y = 0; y < g.Height; y++)
                    g[x, y].RemoveWall(CellWalls.Left | CellWalls.Top);
            Space s = new Space(g);
            bool[,] walls = Get<bool[,]>(s, "walls");
            for (int y = 0; y < Rows.Length; y++)
                for (int x = 0; x < Rows[y].Length; x++)
                    walls[x, y] = Rows[y][x] == '#';
            return s;
        }

        public static Space Open(int Width, int Height)
        {
            string[] rows = new string[Height];
            for (int y = 0; y < Height; y++)
                rows[y] = new string('.', Width);
            return Map(rows);
        }

        public static void Tick(Actor a, int Count)
        {
            for (int i = 0; i < Count; i++)
                a.DoTick();
        }

        public static T Get<T>(object o, string Field)
        {
            // Looked up on the runtime type; a name not found makes GetField return null and this
            // throw.
            return (T)o.GetType().GetField(Field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        public static void Call(object o, string Method, params object[] Args)
        {
            o.GetType().GetMethod(Method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, Args);
        }

        public static void Tick(SnipeViewer v, int Count)
        {
            for (int i = 0; i < Count; i++)
                Call(v, "timer1_Tick", null, EventArgs.Empty);
        }

        public static void Key(SnipeViewer v, Keys k, bool Down)
        {
            Call(v, Down ? "OnKeyDown" : "OnKeyUp", new KeyEventArgs(k));
        }

        public static void KillFace(SnipeViewer v)
        {
            Kill(v, Get<Face>(v, "face"));
        }

        /// <summary>
        /// Puts a bullet on each actor until it has exploded and the viewer has gone on.
        /// </summary>
        public static void Kill(SnipeViewer v, params Actor[] Targets)
        {
            // KillDec undoes one KillInc, so targets on one unit each add and remove one; one tick
            // lets them meet the bullets before removal.
            Space s = Get<Space>(v, "space");
            foreach (Actor a in Targets)
                s.KillInc(Get<int>(a, "nX"), Get<int>(a, "nY"));
            Tick(v, 1);
            foreach (Actor a in Targets)
                s.KillDec(Get<int>(a, "nX"), Get<int>(a, "nY"));
            Tick(v, 10);
        }

        public static SnipeViewer Viewer(FormMain f)
        {
            return Get<SnipeViewer>(f, "snipeViewer1");
        }

        public static Control Find(Control c, string Name)
        {
            return c.Controls.Find(Name, true)[0];
        }
    }

    /// <summary>
    /// Answers the forms that the code under test shows, one action each, in turn;
    /// a form shown when none is left is cancelled.
    /// </summary>
    class Answers : IDisposable
    {
        private Timer timer = new Timer();
        private Queue<Action<Form>> actions;
        public List<string> Titles = new List<string>();

        public Answers(params Action<Form>[] Actions)
        {
            actions = new Queue<Action<Form>>(Actions);
            // A Windows Forms timer ticks on the UI thread, so it fires while ShowDialog pumps its
            // loop.
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    // At most one unanswered modal form per tick; an action setting no
                    // DialogResult leaves it open for the next tick's next action.
                    if (f.Visible && f.Modal && f.DialogResult == DialogResult.None)
                    {
                        Titles.Add(f.Text);
                        if (actions.Count > 0)
                            actions.Dequeue()(f);
                        else
                            f.DialogResult = DialogResult.Cancel;
                        return;
                    }
                }
            };
            timer.Start();
        }

        public static Action<Form> Reply(DialogResult Result)
        {
            return f => f.DialogResult = Result;
        }

        public void Dispose()
        {
            // Disposing stops the timer; later dialogs go unanswered.
            timer.Dispose();
        }
    }
}
