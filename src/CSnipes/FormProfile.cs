/*
 * Lets the player edit a GameProfile in a modal settings dialog. EditProfile loads each setting
 * into a spin box or check box and shows the form. It copies the values back only when the dialog
 * closes with OK, so Cancel leaves the profile as it was. The constructor must run
 * InitializeComponent first, because that creates the controls EditProfile fills. Each spin box's
 * Minimum and Maximum bound what can be written back.
 */
using System.Windows.Forms;


namespace CSnipes
{
    /// <summary>
    /// The game settings dialog: edits a GameProfile before a game.
    /// </summary>
    public class FormProfile : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label labelFactories;
        private System.Windows.Forms.NumericUpDown numericFactories;
        private System.Windows.Forms.Label labelMaxSnipes;
        private System.Windows.Forms.NumericUpDown numericMaxSnipes;
        private System.Windows.Forms.Label labelRoomCount;
        private System.Windows.Forms.NumericUpDown numericRoomCount;
        private System.Windows.Forms.Label labelLives;
        private System.Windows.Forms.NumericUpDown numericLives;
        private System.Windows.Forms.Label labelSnipeAggression;
        private System.Windows.Forms.NumericUpDown numericSnipeAggression;
        private System.Windows.Forms.Label labelFireDistance;
        private System.Windows.Forms.NumericUpDown numericFireDistance;
        private System.Windows.Forms.CheckBox checkWallBounce;
        private System.Windows.Forms.CheckBox checkFirstShotStart;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        /// <summary>
        /// BeginInit and EndInit let each spin box take both its Minimum and Maximum before its
        /// range applies, and SuspendLayout holds layout until every control is added.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelFactories = new System.Windows.Forms.Label();
            this.numericFactories = new System.Windows.Forms.NumericUpDown();
            this.labelMaxSnipes = new System.Windows.Forms.Label();
            this.numericMaxSnipes = new System.Windows.Forms.NumericUpDown();
            this.labelRoomCount = new System.Windows.Forms.Label();
            this.numericRoomCount = new System.Windows.Forms.NumericUpDown();
            this.labelLives = new System.Windows.Forms.Label();
            this.numericLives = new System.Windows.Forms.NumericUpDown();
            this.labelSnipeAggression = new System.Windows.Forms.Label();
            this.numericSnipeAggression = new System.Windows.Forms.NumericUpDown();
            this.labelFireDistance = new System.Windows.Forms.Label();
            this.numericFireDistance = new System.Windows.Forms.NumericUpDown();
            this.checkWallBounce = new System.Windows.Forms.CheckBox();
            this.checkFirstShotStart = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericFactories)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMaxSnipes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericRoomCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericLives)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSnipeAggression)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericFireDistance)).BeginInit();
            this.SuspendLayout();
            // 
            // labelFactories
            // 
            this.labelFactories.AutoSize = true;
            this.labelFactories.Location = new System.Drawing.Point(12, 15);
            this.labelFactories.Name = "labelFactories";
            this.labelFactories.TabIndex = 0;
            this.labelFactories.Text = "Factories";
            // 
            // numericFactories
            // 
            this.numericFactories.Location = new System.Drawing.Point(130, 12);
            this.numericFactories.Maximum = new decimal(new int[] { 25, 0, 0, 0 });
            this.numericFactories.Minimum = new decimal(new int[] { 4, 0, 0, 0 });
            this.numericFactories.Name = "numericFactories";
            this.numericFactories.Size = new System.Drawing.Size(80, 20);
            this.numericFactories.TabIndex = 1;
            // 
            // labelMaxSnipes
            // 
            this.labelMaxSnipes.AutoSize = true;
            this.labelMaxSnipes.Location = new System.Drawing.Point(12, 41);
            this.labelMaxSnipes.Name = "labelMaxSnipes";
            this.labelMaxSnipes.TabIndex = 2;
            this.labelMaxSnipes.Text = "Max snipes";
            // 
            // numericMaxSnipes
            // 
            this.numericMaxSnipes.Location = new System.Drawing.Point(130, 38);
            this.numericMaxSnipes.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
            this.numericMaxSnipes.Minimum = new decimal(new int[] { 40, 0, 0, 0 });
            this.numericMaxSnipes.Name = "numericMaxSnipes";
            this.numericMaxSnipes.Size = new System.Drawing.Size(80, 20);
            this.numericMaxSnipes.TabIndex = 3;
            // 
            // labelRoomCount
            // 
            this.labelRoomCount.AutoSize = true;
            this.labelRoomCount.Location = new System.Drawing.Point(12, 67);
            this.labelRoomCount.Name = "labelRoomCount";
            this.labelRoomCount.TabIndex = 4;
            this.labelRoomCount.Text = "Rooms";
            // 
            // numericRoomCount
            // 
            this.numericRoomCount.Location = new System.Drawing.Point(130, 64);
            this.numericRoomCount.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericRoomCount.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.numericRoomCount.Name = "numericRoomCount";
            this.numericRoomCount.Size = new System.Drawing.Size(80, 20);
            this.numericRoomCount.TabIndex = 5;
            // 
            // labelLives
            // 
            this.labelLives.AutoSize = true;
            this.labelLives.Location = new System.Drawing.Point(12, 93);
            this.labelLives.Name = "labelLives";
            this.labelLives.TabIndex = 6;
            this.labelLives.Text = "Lives";
            // 
            // numericLives
            // 
            this.numericLives.Location = new System.Drawing.Point(130, 90);
            this.numericLives.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericLives.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericLives.Name = "numericLives";
            this.numericLives.Size = new System.Drawing.Size(80, 20);
            this.numericLives.TabIndex = 7;
            // 
            // labelSnipeAggression
            // 
            this.labelSnipeAggression.AutoSize = true;
            this.labelSnipeAggression.Location = new System.Drawing.Point(12, 119);
            this.labelSnipeAggression.Name = "labelSnipeAggression";
            this.labelSnipeAggression.TabIndex = 8;
            this.labelSnipeAggression.Text = "Snipe aggression";
            // 
            // numericSnipeAggression
            // 
            this.numericSnipeAggression.Location = new System.Drawing.Point(130, 116);
            this.numericSnipeAggression.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.numericSnipeAggression.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numericSnipeAggression.Name = "numericSnipeAggression";
            this.numericSnipeAggression.Size = new System.Drawing.Size(80, 20);
            this.numericSnipeAggression.TabIndex = 9;
            // 
            // labelFireDistance
            // 
            this.labelFireDistance.AutoSize = true;
            this.labelFireDistance.Location = new System.Drawing.Point(12, 145);
            this.labelFireDistance.Name = "labelFireDistance";
            this.labelFireDistance.TabIndex = 10;
            this.labelFireDistance.Text = "Fire distance";
            // 
            // numericFireDistance
            // 
            this.numericFireDistance.Location = new System.Drawing.Point(130, 142);
            this.numericFireDistance.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.numericFireDistance.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericFireDistance.Name = "numericFireDistance";
            this.numericFireDistance.Size = new System.Drawing.Size(80, 20);
            this.numericFireDistance.TabIndex = 11;
            // 
            // checkWallBounce
            // 
            this.checkWallBounce.AutoSize = true;
            this.checkWallBounce.Location = new System.Drawing.Point(12, 168);
            this.checkWallBounce.Name = "checkWallBounce";
            this.checkWallBounce.TabIndex = 12;
            this.checkWallBounce.Text = "Wall bounce";
            // 
            // checkFirstShotStart
            // 
            this.checkFirstShotStart.AutoSize = true;
            this.checkFirstShotStart.Location = new System.Drawing.Point(12, 194);
            this.checkFirstShotStart.Name = "checkFirstShotStart";
            this.checkFirstShotStart.TabIndex = 13;
            this.checkFirstShotStart.Text = "First shot start";
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(54, 228);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 14;
            this.buttonOK.Text = "OK";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(135, 228);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 15;
            this.buttonCancel.Text = "Cancel";
            // 
            // FormProfile
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(224, 263);
            this.Controls.Add(this.labelFactories);
            this.Controls.Add(this.numericFactories);
            this.Controls.Add(this.labelMaxSnipes);
            this.Controls.Add(this.numericMaxSnipes);
            this.Controls.Add(this.labelRoomCount);
            this.Controls.Add(this.numericRoomCount);
            this.Controls.Add(this.labelLives);
            this.Controls.Add(this.numericLives);
            this.Controls.Add(this.labelSnipeAggression);
            this.Controls.Add(this.numericSnipeAggression);
            this.Controls.Add(this.labelFireDistance);
            this.Controls.Add(this.numericFireDistance);
            this.Controls.Add(this.checkWallBounce);
            this.Controls.Add(this.checkFirstShotStart);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormProfile";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Game Settings";
            ((System.ComponentModel.ISupportInitialize)(this.numericFactories)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMaxSnipes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericRoomCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericLives)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSnipeAggression)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericFireDistance)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public FormProfile()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the profile's settings; on OK writes them back and returns true.
        /// </summary>
        public bool EditProfile(Form Owner, GameProfile Profile)
        {
            // Setting Value outside a spin box's range throws, so each profile value must already
            // lie in it, for example Factories from 4 to 25.
            numericFactories.Value = Profile.Factories;
            numericMaxSnipes.Value = Profile.MaxSnipes;
            numericRoomCount.Value = Profile.RoomCount;
            numericLives.Value = Profile.Lives;
            numericSnipeAggression.Value = Profile.SnipeAggression;
            numericFireDistance.Value = Profile.FireDistance;
            checkWallBounce.Checked = Profile.WallBounce;
            checkFirstShotStart.Checked = Profile.FirstShotStart;

            // The OK and Cancel buttons carry their DialogResult, so Enter and Escape close the
            // dialog too; any close other than OK returns false.
            if (ShowDialog(Owner) != DialogResult.OK)
                return false;

            // Each Value is a decimal kept within its box's small range, so the casts to int
            // cannot overflow.
            Profile.Factories = (int)numericFactories.Value;
            Profile.MaxSnipes = (int)numericMaxSnipes.Value;
            Profile.RoomCount = (int)numericRoomCount.Value;
            Profile.Lives = (int)numericLives.Value;
            Profile.SnipeAggression = (int)numericSnipeAggression.Value;
            Profile.FireDistance = (int)numericFireDistance.Value;
            Profile.WallBounce = checkWallBounce.Checked;
            Profile.FirstShotStart = checkFirstShotStart.Checked;
            return true;
        }
    }
}
