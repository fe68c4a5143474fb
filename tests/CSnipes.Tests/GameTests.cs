/*
 * Checks the game's window flow through FormMain, FormProfile and Snipes.Run: the settings dialog
 * before a game, profile values and their limits, losing, winning, pausing, the status bar, the K,
 * Q and M keys, the settings file, and the window's size and cursor. Answers is handed one handler
 * per window or dialog, in the order they open, and its Titles lists their captions in that order.
 * World.Get, World.Call and World.Find reach fields, methods and controls by name as strings.
 * Renaming such a member, for example face, lstFactories or timer1_Tick, changes what these tests
 * reach.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CSnipes;
using Xunit;

namespace CSnipes.Tests
{
    public class GameTests
    {
        /// <summary>
        /// Every game here uses four factories, a maximum of 40 snipes and FirstShotStart. Only the
        /// number of lives varies.
        /// </summary>
        private static GameProfile Profile(int Lives)
        {
            GameProfile p = new GameProfile(false);
            p.Lives = Lives;
            p.Factories = 4;
            p.MaxSnipes = 40;
            p.FirstShotStart = true;
            return p;
        }

        [Fact]
        public void StartShowsTheSettingsThenTheGameAndCancelQuits()
        {
            string title = null;
            GameState state = GameState.None;
            // The first handler accepts the settings dialog. The second handler sees the main
            // window, records its caption and game state, and closes it so that Run returns.
            using (Answers a = new Answers(f => f.AcceptButton.PerformClick(), f =>
            {
                title = f.Text;
                state = World.Viewer((FormMain)f).CurrentState;
                f.Close();
            }))
            {
                new Snipes().Run();
                Assert.Equal(new[] { "Game Settings", "Valvono WinSnipes" }, a.Titles);
            }
            Assert.Equal("Valvono WinSnipes", title);
            Assert.Equal(GameState.Active, state);

            // Cancelling the settings dialog ends Run without opening the main window.
            using (Answers a = new Answers(f => f.CancelButton.PerformClick()))
            {
                new Snipes().Run();
                Assert.Equal(new[] { "Game Settings" }, a.Titles);
            }
        }

        [Fact]
        public void TheSettingsDialogEditsEverySettingWithinItsRangeForTheNextGame()
        {
            GameProfile p = new GameProfile(false);
            // The first dialog is accepted, so EditProfile returns true. The second sets lives to
            // 9 but is cancelled, so it returns false and lives stay at 5.
            using (new Answers(f =>
            {
                ((NumericUpDown)World.Find(f, "numericFactories")).Value = 4;
                ((NumericUpDown)World.Find(f, "numericLives")).Value = 5;
                ((CheckBox)World.Find(f, "checkWallBounce")).Checked = true;
                f.AcceptButton.PerformClick();
            }, f =>
            {
                ((NumericUpDown)World.Find(f, "numericLives")).Value = 9;
                f.CancelButton.PerformClick();
            }))
            {
                Assert.True(new FormProfile().EditProfile(null, p));
                Assert.False(new FormProfile().EditProfile(null, p));
            }
            // Factories, lives and wall bounce come from the accepted dialog. The other values are
            // those a profile built with false holds.
            Assert.Equal(new object[] { 4, 250, 3, 5, 10, 50, true, false },
                new object[] { p.Factories, p.MaxSnipes, p.RoomCount, p.Lives, p.SnipeAggression, p.FireDistance, p.WallBounce, p.FirstShotStart });

            using (FormProfile dialog = new FormProfile())
            {
                // Each numeric setting, when set to -1000 or 1000, reads back as its dialog
                // control's Minimum or Maximum. So the profile and the dialog must agree on every
                // limit.
                foreach (string name in new[] { "Factories", "MaxSnipes", "RoomCount", "Lives", "SnipeAggression", "FireDistance" })
                {
                    NumericUpDown n = (NumericUpDown)World.Find(dialog, "numeric" + name);
                    foreach (int extreme in new[] { -1000, 1000 })
                    {
                        typeof(GameProfile).GetProperty(name).SetValue(p, extreme);
                        Assert.Equal(extreme < 0 ? n.Minimum : n.Maximum, (int)typeof(GameProfile).GetProperty(name).GetValue(p));
                    }
                }
            }

            p.Factories = 4;
            p.Lives = 5;
            // A new game takes its factory and life counts from the profile passed to FormMain.
            using (FormMain game = new FormMain(p))
            {
                Assert.Equal(4, World.Viewer(game).FactoriesRemaining);
                Assert.Equal(5, World.Viewer(game).LivesRemaining);
            }
        }

        [Fact]
        public void AHitFaceCostsALifeAndANewFaceAppears()
        {
            using (FormMain game = new FormMain(Profile(2)))
            {
                SnipeViewer v = World.Viewer(game);
                Face first = World.Get<Face>(v, "face");
                // With two lives, losing the face leaves one life, puts a different Face in the
                // viewer's face field, and keeps the game active.
                World.KillFace(v);
                Assert.Equal(1, v.LivesRemaining);
                Assert.NotSame(first, World.Get<Face>(v, "face"));
                Assert.Equal(GameState.Active, v.CurrentState);
            }
        }

        [Fact]
        public void TheLastLifeLostEndsTheGameAndYesStartsAnother()
        {
            EndAndPlayAgain(World.KillFace, GameState.Lost);
        }

        [Fact]
        public void EveryFactoryAndSnipeGoneWinsAndYesStartsAnother()
        {
            // Killing every factory at the start wins, because SnipesRemaining is still 0 then, as
            // the K test checks over the first twenty ticks.
            EndAndPlayAgain(v => World.Kill(v, World.Get<List<Factory>>(v, "lstFactories").ToArray()), GameState.Won);
        }

        /// <summary>
        /// Ends a one-life game in the shown window, answers Yes and OK, and
        /// checks that a new game runs and has the keys.
        /// </summary>
        private static void EndAndPlayAgain(Action<SnipeViewer> End, GameState Expected)
        {
            using (FormMain game = new FormMain(Profile(1)))
            {
                // The window is shown so that Focused can be checked once the next game starts.
                game.Show();
                SnipeViewer v = World.Viewer(game);
                GameState ended = GameState.None;
                // The Game over box records the state that ended the game and is answered Yes. The
                // Settings dialog that follows is accepted, which starts the next game.
                using (Answers a = new Answers(f =>
                {
                    ended = v.CurrentState;
                    f.DialogResult = DialogResult.Yes;
                }, f => f.AcceptButton.PerformClick()))
                {
                    End(v);
                    Assert.Equal(new[] { "Game over", "Game Settings" }, a.Titles);
                }
                Assert.Equal(Expected, ended);
                Assert.Equal(GameState.Active, v.CurrentState);
                // The next game uses the same one-life, four-factory profile.
                Assert.Equal(1, v.LivesRemaining);
                Assert.Equal(4, v.FactoriesRemaining);
                Assert.True(v.Focused);
                game.Close();
            }
        }

        [Fact]
        public void EscPausesTheGameAndNoEndsItAsLost()
        {
            using (FormMain game = new FormMain(Profile(2)))
            using (Answers a = new Answers(Answers.Reply(DialogResult.Yes), Answers.Reply(DialogResult.No), Answers.Reply(DialogResult.No)))
            {
                game.Show();
                SnipeViewer v = World.Viewer(game);
                // ProcessCmdKey is called directly with Esc rather than sending a key. Yes at
                // Pause keeps the game active and focused. No ends it as Lost, and after No at
                // Game over the window is hidden.
                World.Call(v, "ProcessCmdKey", new Message(), Keys.Escape);
                Assert.Equal(GameState.Active, v.CurrentState);
                Assert.True(v.Focused);
                World.Call(v, "ProcessCmdKey", new Message(), Keys.Escape);
                Assert.Equal(GameState.Lost, v.CurrentState);
                Assert.Equal(new[] { "Pause", "Pause", "Game over" }, a.Titles);
                Assert.False(game.Visible);
            }
        }

        [Fact]
        public void TheStatusBarShowsLivesFactoriesAndSnipes()
        {
            using (FormMain game = new FormMain(Profile(3)))
            {
                SnipeViewer v = World.Viewer(game);
                SnipeStatus status = World.Get<SnipeStatus>(game, "snipeStatus1");
                // The status control's timer handler is called directly to refresh the labels
                // before they are read.
                World.Call(status, "timer1_Tick", null, System.EventArgs.Empty);
                Assert.Equal("3", World.Find(game, "labelLivesRemaining").Text);
                Assert.Equal("4", World.Find(game, "labelFactoriesRemaining").Text);
                // After one lost face and a tick with M held, the labels read 2 lives, 40 snipes
                // remaining (the profile's maximum) and none destroyed.
                World.KillFace(v);
                World.Key(v, Keys.M, true);
                World.Tick(v, 1);
                World.Call(status, "timer1_Tick", null, System.EventArgs.Empty);
                Assert.Equal("2", World.Find(game, "labelLivesRemaining").Text);
                Assert.Equal("40", World.Find(game, "labelSnipesRemaining").Text);
                Assert.Equal("0", World.Find(game, "labelSnipesDestroyed").Text);
            }
        }

        [Fact]
        public void KSpeedsPlayQHidesTheFaceAndMFillsTheMaze()
        {
            using (FormMain game = new FormMain(Profile(2)))
            {
                SnipeViewer v = World.Viewer(game);
                // No snipe appears in twenty ordinary ticks, but holding K produces some within
                // two ticks.
                World.Tick(v, 20);
                Assert.Equal(0, v.SnipesRemaining);
                World.Key(v, Keys.K, true);
                World.Tick(v, 2);
                Assert.NotEqual(0, v.SnipesRemaining);
                World.Key(v, Keys.K, false);

                // Q hides the face only while it is held.
                World.Key(v, Keys.Q, true);
                Assert.False(World.Get<Face>(v, "face").Visible);
                World.Key(v, Keys.Q, false);
                Assert.True(World.Get<Face>(v, "face").Visible);

                // One tick with M held brings the snipe count to the maximum of 40.
                World.Key(v, Keys.M, true);
                World.Tick(v, 1);
                Assert.Equal(40, v.SnipesRemaining);
            }
        }

        [Fact]
        public void MWithEveryFactoryGoneAndSnipesLeftEndsTheTick()
        {
            using (FormMain game = new FormMain(Profile(2)))
            {
                SnipeViewer v = World.Viewer(game);
                // K for two ticks makes a few snipes, then every factory is killed. That leaves
                // between 1 and 39 snipes and no factory to make more.
                World.Key(v, Keys.K, true);
                World.Tick(v, 2);
                World.Key(v, Keys.K, false);
                World.Kill(v, World.Get<List<Factory>>(v, "lstFactories").ToArray());
                Assert.Equal(0, v.FactoriesRemaining);
                Assert.InRange(v.SnipesRemaining, 1, 39);
                World.Key(v, Keys.M, true);
                // The tick runs on a task that must finish within ten seconds, so a tick that
                // never returns fails the test instead of blocking the test run. With snipes left,
                // the game stays active.
                Assert.True(System.Threading.Tasks.Task.Run(() => World.Tick(v, 1)).Wait(10000));
                Assert.Equal(GameState.Active, v.CurrentState);
            }
        }

        [Fact]
        public void TheSettingsFileIsLoadedWithinRangeAndSaved()
        {
            GameProfile p = new GameProfile(false);
            string file = p.SettingsFile;
            try
            {
                // This writes, and later deletes, the real file at SettingsFile. Factories of 100
                // loads as 25, the non-numeric Lives falls back to 2, and RoomCount and WallBounce
                // load as written.
                File.WriteAllText(file, "<Settings Factories=\"100\" Lives=\"many\" RoomCount=\"7\" WallBounce=\"True\" />");
                p = new GameProfile(true);
                Assert.Equal(25, p.Factories);
                Assert.Equal(2, p.Lives);
                Assert.Equal(7, p.RoomCount);
                Assert.True(p.WallBounce);

                // A saved MaxSnipes of 99 is read back by the next profile that loads the file.
                p.MaxSnipes = 99;
                p.Save();
                Assert.Equal(99, new GameProfile(true).MaxSnipes);

                File.Delete(file);
                // Saving a profile built with false writes no file.
                new GameProfile(false).Save();
                Assert.False(File.Exists(file));
            }
            finally
            {
                // The file is deleted even when an assertion fails, so later runs start without
                // it.
                File.Delete(file);
            }
        }

        [Fact]
        public void TheWindowOpensCentredAtEightTenthsWithABlankCursorOverTheMaze()
        {
            using (FormMain game = new FormMain(Profile(2)))
            {
                game.Show();
                Rectangle screen = Screen.PrimaryScreen.Bounds;
                // The window is eight tenths of the primary screen in each direction and centred
                // to within one pixel, which allows for integer halving.
                Assert.Equal(new Size(screen.Width * 8 / 10, screen.Height * 8 / 10), game.Size);
                Assert.InRange(game.Left - (screen.Width - game.Width) / 2, -1, 1);
                Assert.InRange(game.Top - (screen.Height - game.Height) / 2, -1, 1);
                // Over the maze the viewer shows MyCursors.Blank, which must be a different cursor
                // from the default one.
                Assert.Same(MyCursors.Blank, World.Viewer(game).Cursor);
                Assert.NotSame(Cursors.Default, MyCursors.Blank);
                game.Close();
            }
        }
    }
}
