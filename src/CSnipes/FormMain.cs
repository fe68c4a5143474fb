/*
 * Runs a game session: Snipes.Run first lets the player edit one GameProfile, then shows FormMain
 * modally with it. FormMain stacks a status strip over a game viewer, links the two and starts a
 * game. On GameOver it either closes or asks to play again, re-edits the profile and restarts the
 * game in the same window.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
namespace CSnipes
{
    public class Snipes
    {
        /// <summary>
        /// Made once per Snipes instance and handed to both the profile editor and the form, so
        /// every edit, before the first game or between games, lands in this one object.
        /// </summary>
        GameProfile CurrentProfile = new GameProfile(false);

        public void Run()
        {
            using (FormProfile f = new FormProfile())
            {
                // A false result from the editor ends Run before any game window is made.
                if (!f.EditProfile(null, CurrentProfile))
                    return;
            }
            using (FormMain WinForm = new FormMain(CurrentProfile))
            {
                // ShowDialog blocks until the form closes, so Run returns only after the last game
                // ends.
                WinForm.ShowDialog();
                return;
            }
        }
    }
    public class FormMain : Form
    {
        #region private fields
        private IContainer components;
        private SnipeViewer snipeViewer1;
        private GameProfile profile;
        private SnipeStatus snipeStatus1;
        #endregion
        #region overides
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region designer stuff
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.snipeViewer1 = new SnipeViewer();
            this.snipeStatus1 = new SnipeStatus();
            this.SuspendLayout();
            // 
            // snipeViewer1
            // 
            this.snipeViewer1.BackColor = System.Drawing.Color.LightGray;
            this.snipeViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.snipeViewer1.Location = new System.Drawing.Point(0, 51);
            this.snipeViewer1.Name = "snipeViewer1";
            this.snipeViewer1.Size = new System.Drawing.Size(784, 511);
            this.snipeViewer1.TabIndex = 0;
            this.snipeViewer1.GameOver += new System.EventHandler(this.snipeViewer1_GameOver);
            // 
            // snipeStatus1
            // 
            this.snipeStatus1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.snipeStatus1.Dock = System.Windows.Forms.DockStyle.Top;
            this.snipeStatus1.Location = new System.Drawing.Point(0, 0);
            this.snipeStatus1.Name = "snipeStatus1";
            this.snipeStatus1.Size = new System.Drawing.Size(784, 51);
            this.snipeStatus1.TabIndex = 1;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.snipeViewer1);
            this.Controls.Add(this.snipeStatus1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Valvono WinSnipes";
            this.ResumeLayout(false);

        }
        #endregion
        #region constructors
        /// <summary>
        /// InitializeComponent must run first because it creates both child controls, which are
        /// then linked and started.
        /// </summary>
        public FormMain(GameProfile TargetProfile)
        {
            InitializeComponent();
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);

            profile = TargetProfile;
            this.snipeStatus1.ConnectToViewer(this.snipeViewer1);
            snipeViewer1.StartGame(profile);
        }
        #endregion
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            profile.RestoreWindow(this);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            profile.SaveWindow(this);
        }

        private void snipeViewer1_GameOver(object sender, EventArgs e)
        {
            // Aborted closes the form at once with no prompt; any state other than Lost, Won or
            // Aborted is ignored.
            switch (snipeViewer1.CurrentState)
            {
                case GameState.Lost:
                    OnGameEnd("The Snipes has triumphed!");
                    break;
                case GameState.Won:
                    OnGameEnd("You WIN!");
                    break;
                case GameState.Aborted:
                    Close();
                    break;
            }
        }
        private void OnGameEnd(string Msg)
        {
            Msg += Environment.NewLine;
            Msg += Environment.NewLine;
            Msg += "Do you want to play another game?";
            DialogResult rslt = MessageBox.Show(Msg, "Game over",
                MessageBoxButtons.YesNoCancel);
            // No and Cancel are handled alike, and either one closes the form.
            if (rslt != DialogResult.Yes)
            {
                Close();
                return;
            }
            FormProfile f = new FormProfile();
            // The editor works on the same profile object, so a declined edit closes the form,
            // while an accepted one restarts the game with the changed settings.
            if (!f.EditProfile(this, profile))
            {
                Close();
                return;
            }
            snipeViewer1.StartGame(profile);
            // Gives keyboard focus back to the viewer after the dialogs, so play input goes to the
            // game.
            snipeViewer1.Focus();

        }
    }


}
