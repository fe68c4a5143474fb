/*
 * Shows lives, factory counts and snipe counts in a status strip, refreshing them from a connected
 * SnipeViewer through a 500 ms timer. It also keeps the two help lines aligned to the right edge
 * when resized.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace CSnipes
{
	public class SnipeStatus : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label labelFactoriesDestroyed;
		private System.Windows.Forms.Label labelFactoriesRemaining;
		private System.Windows.Forms.Label labelSnipesDestroyed;
		private System.Windows.Forms.Label labelSnipesRemaining;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Label labelLivesRemaining;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.PictureBox picFactory;
		private System.Windows.Forms.PictureBox picFace;
		private System.Windows.Forms.PictureBox picSnipes;
		private System.Windows.Forms.Label labelMove;
		private System.Windows.Forms.Label labelFire;

        /// <summary>
        /// Source of the statistics; while null, the counters are shown blank, including on timer
        /// ticks before ConnectToViewer.
        /// </summary>
        private SnipeViewer viewer;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            
            base.Dispose(disposing);
        }

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SnipeStatus));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelFactoriesDestroyed = new System.Windows.Forms.Label();
            this.labelFactoriesRemaining = new System.Windows.Forms.Label();
            this.labelSnipesDestroyed = new System.Windows.Forms.Label();
            this.labelSnipesRemaining = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.labelLivesRemaining = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.picFactory = new System.Windows.Forms.PictureBox();
            this.picFace = new System.Windows.Forms.PictureBox();
            this.picSnipes = new System.Windows.Forms.PictureBox();
            this.labelMove = new System.Windows.Forms.Label();
            this.labelFire = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picFactory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSnipes)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(194, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Remaining";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(194, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Destroyed";
            // 
            // labelFactoriesDestroyed
            // 
            this.labelFactoriesDestroyed.AutoSize = true;
            this.labelFactoriesDestroyed.Location = new System.Drawing.Point(257, 27);
            this.labelFactoriesDestroyed.Name = "labelFactoriesDestroyed";
            this.labelFactoriesDestroyed.Size = new System.Drawing.Size(13, 13);
            this.labelFactoriesDestroyed.TabIndex = 4;
            this.labelFactoriesDestroyed.Text = "0";
            // 
            // labelFactoriesRemaining
            // 
            this.labelFactoriesRemaining.AutoSize = true;
            this.labelFactoriesRemaining.Location = new System.Drawing.Point(257, 9);
            this.labelFactoriesRemaining.Name = "labelFactoriesRemaining";
            this.labelFactoriesRemaining.Size = new System.Drawing.Size(13, 13);
            this.labelFactoriesRemaining.TabIndex = 3;
            this.labelFactoriesRemaining.Text = "0";
            // 
            // labelSnipesDestroyed
            // 
            this.labelSnipesDestroyed.AutoSize = true;
            this.labelSnipesDestroyed.Location = new System.Drawing.Point(417, 26);
            this.labelSnipesDestroyed.Name = "labelSnipesDestroyed";
            this.labelSnipesDestroyed.Size = new System.Drawing.Size(13, 13);
            this.labelSnipesDestroyed.TabIndex = 9;
            this.labelSnipesDestroyed.Text = "0";
            // 
            // labelSnipesRemaining
            // 
            this.labelSnipesRemaining.AutoSize = true;
            this.labelSnipesRemaining.Location = new System.Drawing.Point(417, 9);
            this.labelSnipesRemaining.Name = "labelSnipesRemaining";
            this.labelSnipesRemaining.Size = new System.Drawing.Size(13, 13);
            this.labelSnipesRemaining.TabIndex = 8;
            this.labelSnipesRemaining.Text = "0";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(354, 27);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(55, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "Destroyed";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(354, 9);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(57, 13);
            this.label6.TabIndex = 6;
            this.label6.Text = "Remaining";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // labelLivesRemaining
            // 
            this.labelLivesRemaining.AutoSize = true;
            this.labelLivesRemaining.Location = new System.Drawing.Point(117, 9);
            this.labelLivesRemaining.Name = "labelLivesRemaining";
            this.labelLivesRemaining.Size = new System.Drawing.Size(13, 13);
            this.labelLivesRemaining.TabIndex = 12;
            this.labelLivesRemaining.Text = "0";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(54, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(57, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Remaining";
            // 
            // picFactory
            // 
            this.picFactory.Image = ((System.Drawing.Image)(resources.GetObject("picFactory.Image")));
            this.picFactory.Location = new System.Drawing.Point(156, 10);
            this.picFactory.Name = "picFactory";
            this.picFactory.Size = new System.Drawing.Size(32, 32);
            this.picFactory.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picFactory.TabIndex = 13;
            this.picFactory.TabStop = false;
            // 
            // picFace
            // 
            this.picFace.Image = ((System.Drawing.Image)(resources.GetObject("picFace.Image")));
            this.picFace.Location = new System.Drawing.Point(11, 10);
            this.picFace.Name = "picFace";
            this.picFace.Size = new System.Drawing.Size(32, 32);
            this.picFace.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picFace.TabIndex = 14;
            this.picFace.TabStop = false;
            // 
            // picSnipes
            // 
            this.picSnipes.Image = ((System.Drawing.Image)(resources.GetObject("picSnipes.Image")));
            this.picSnipes.Location = new System.Drawing.Point(300, 1);
            this.picSnipes.Name = "picSnipes";
            this.picSnipes.Size = new System.Drawing.Size(48, 48);
            this.picSnipes.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picSnipes.TabIndex = 15;
            this.picSnipes.TabStop = false;
            // 
            // labelMove
            // 
            this.labelMove.ForeColor = System.Drawing.Color.DimGray;
            this.labelMove.Location = new System.Drawing.Point(445, 9);
            this.labelMove.Name = "labelMove";
            this.labelMove.Size = new System.Drawing.Size(350, 13);
            this.labelMove.TabIndex = 16;
            this.labelMove.Text = "Move using the left right up and down arrow keys in combinations";
            this.labelMove.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelFire
            // 
            this.labelFire.ForeColor = System.Drawing.Color.DimGray;
            this.labelFire.Location = new System.Drawing.Point(460, 26);
            this.labelFire.Name = "labelFire";
            this.labelFire.Size = new System.Drawing.Size(350, 13);
            this.labelFire.TabIndex = 17;
            this.labelFire.Text = "Fire using the A W D and X keys in combinations";
            this.labelFire.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // SnipeStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelFire);
            this.Controls.Add(this.labelMove);
            this.Controls.Add(this.picSnipes);
            this.Controls.Add(this.picFace);
            this.Controls.Add(this.picFactory);
            this.Controls.Add(this.labelLivesRemaining);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.labelSnipesDestroyed);
            this.Controls.Add(this.labelSnipesRemaining);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.labelFactoriesDestroyed);
            this.Controls.Add(this.labelFactoriesRemaining);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "SnipeStatus";
            this.Size = new System.Drawing.Size(800, 50);
            ((System.ComponentModel.ISupportInitialize)(this.picFactory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSnipes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#region Form Initialization

		public SnipeStatus()
		{
			InitializeComponent();
            // ResizeRedraw makes the border drawn in OnPaint repaint at the new size; Selectable
            // false keeps the control from taking focus.
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, false);
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Refreshes at once rather than waiting up to 500 ms for the next timer tick.
		/// </summary>
		public void ConnectToViewer(SnipeViewer Target)
		{
			viewer = Target;
			UpdateStats();
		}

		#endregion

		#region Event handlers

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			UpdateStats();
		}

		#endregion

		private void UpdateStats()
		{
            if (viewer == null)
            {
                UpdateLabel(labelFactoriesDestroyed, "");
                UpdateLabel(labelFactoriesRemaining, "");
                UpdateLabel(labelSnipesDestroyed, "");
                UpdateLabel(labelSnipesRemaining, "");
                UpdateLabel(labelLivesRemaining, "");
                return;
            }

            UpdateLabel(labelFactoriesDestroyed, viewer.FactoriesDestroyed.ToString());
            UpdateLabel(labelFactoriesRemaining, viewer.FactoriesRemaining.ToString());
            UpdateLabel(labelSnipesDestroyed, viewer.SnipesDestroyed.ToString());
            UpdateLabel(labelSnipesRemaining, viewer.SnipesRemaining.ToString());
            UpdateLabel(labelLivesRemaining, viewer.LivesRemaining.ToString());
        }

        /// <summary>
        /// Update a label in control without redrawing unless
        /// the displayed value has really changed.
        /// </summary>
        private void UpdateLabel(Label label, string s)
        {
            // Skipping equal text avoids repainting the label every tick when its value has not
            // changed.
            if (label.Text != s)
                label.Text = s;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint (e);
            Rectangle r = this.ClientRectangle;
            // Shrinking by one pixel keeps the right and bottom border lines inside the client
            // area, since DrawRectangle's outline extends one pixel past the given width and
            // height.
            r.Width -= 1;
            r.Height -= 1;
            e.Graphics.DrawRectangle(Pens.Black, r);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize (e);
            // The fixed-width help labels are pinned 2 pixels from the right edge, overwriting
            // their designer positions on each resize.
            labelMove.Left = this.Width - labelMove.Width - 2;
            labelFire.Left = this.Width - labelFire.Width - 2;

        }
	}
}
