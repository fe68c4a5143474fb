/*
 * Runs a maze shooting game inside a Windows Forms control. StartGame reads a GameProfile, builds
 * a grid-backed Space, and places factories and the player's Face at random empty cells. A timer
 * then drives timer1_Tick, which runs several simulation loops per tick: it spawns snipes from
 * factories, advances and tests every entity, prunes dead ones, and decides whether the game is
 * won or lost. OnPaint draws the visible walls around the stored view center, then the face,
 * factories, snipes and bullets. The key handlers set movement and firing flags on the face.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CSnipes
{
    public class SnipeViewer : UserControl
    {
        /// <summary>
        /// Raised by EndGame when a game ends as won, lost or aborted; handlers can read
        /// CurrentState to learn which.
        /// </summary>
        public event EventHandler GameOver;

        /// <summary>
        /// Grid size in cells, passed to Grid and used as the upper bound when picking random cells
        /// for factories and the face.
        /// </summary>
        private int nGridWidth = 16;

        private int nGridHeight = 16;

        /// <summary>
        /// Counts snipes pruned as dead during the game; StartGame resets it to zero.
        /// </summary>
        private int nSnipesDestroyed = 0;

        /// <summary>
        /// Counts successful spawns; CreateSnipe compares it with nSnipesPhase2 and nSnipesPhase3
        /// to choose the spawn interval.
        /// </summary>
        private int nSnipesCreated = 0;

        private int nFactoriesDestroyed = 0;

        /// <summary>
        /// World model that StartGame replaces for each game; every entity, the viewport and all
        /// distance and line-of-sight checks use it.
        /// </summary>
        private Space space = null;

        private Viewport view = null;

        /// <summary>
        /// The player; null after RemoveFace until a new one is placed, and left null once lives
        /// run out, which timer1_Tick treats as a loss.
        /// </summary>
        private Face face = null;

        private int nRoomCount = 40;

        private List<Factory> lstFactories = new List<Factory>();

        private List<Snipe> lstSnipes = new List<Snipe>();

        private List<Bullet> lstBullets = new List<Bullet>();

        /// <summary>
        /// Target number of factories; CreateFactories loops until the list holds this many.
        /// </summary>
        private int nFactoryCount = 10;

        /// <summary>
        /// Cap on live snipes; spawning stops while lstSnipes holds this many.
        /// </summary>
        private int nMaxSnipes = 200;

        /// <summary>
        /// Number of CreateSnipe calls that must pass before the next spawn; it starts at the phase
        /// 1 value and CreateSnipe changes it as spawns accumulate.
        /// </summary>
        private int nSnipeCreateThreshold = 60;

        private int nSnipeCreateThresholdPhase1 = 60;

        private int nSnipeCreateThresholdPhase2 = 8;

        private int nSnipeCreateThresholdPhase3 = 20;

        private int nSnipeCreateTick = 0;

        /// <summary>
        /// Spawn-count boundaries, set by StartGame from MaxSnipes; for example MaxSnipes 200 gives
        /// phase 3 at 600 and phase 2 at 300.
        /// </summary>
        private int nSnipesPhase2 = -1;

        private int nSnipesPhase3 = -1;

        /// <summary>
        /// Simulation loops per timer tick; K multiplies it by 20, and M replaces it with
        /// int.MaxValue until the snipe cap is reached.
        /// </summary>
        private int nLoopsPerTick = 2;

        /// <summary>
        /// Percent of in-range snipes that try to fire in each volley, with a floor of one attempt.
        /// </summary>
        private int nSnipePercentFireTest = 10;

        /// <summary>
        /// Holds the profile fire distance only briefly: StartGame squares it so it can be compared
        /// with Distance2 values directly.
        /// </summary>
        private int nSnipeFireDistance = 2400;

        /// <summary>
        /// Squared half and squared quarter of the fire distance; closer snipes are added to the
        /// shooter list extra times.
        /// </summary>
        private int nSnipeFireDistanceHalf = 0;

        private int nSnipeFireDistanceForth = 0;

        /// <summary>
        /// Counts eligible GenerateBullets calls; a snipe volley happens once it reaches
        /// nSnipeFireThreshold.
        /// </summary>
        private int nSnipeFireTicks = 0;

        private int nSnipeFireThreshold = 4;

        /// <summary>
        /// Percent chance that a snipe whose straight shot is blocked tries the two diagonals.
        /// </summary>
        private int nPercentDiagonalShots = 10;

        private bool bAcceleratePlay = false;

        private bool bGenerateMaxSnipes = false;

        /// <summary>
        /// Copied to the Bounce flag of each player bullet; snipe bullets never receive it.
        /// </summary>
        private bool bWallBounce = false;

        /// <summary>
        /// When set, CreateFace clears bAllowShooting, so snipes hold fire at a new face until it
        /// shoots.
        /// </summary>
        private bool bFirstShotStart = false;

        /// <summary>
        /// Gates snipe volleys; GenerateBullets sets it when the face fires.
        /// </summary>
        private bool bAllowShooting = false;

        /// <summary>
        /// Loops left before the face can fire or snipes can shoot; CreateFace sets it to 30 after
        /// each placement.
        /// </summary>
        private int nFireWaitTicks = 0;

        private int nLivesRemaining = 2;

        /// <summary>
        /// Copy of the face position, refreshed after each tick; it centers the viewport and is the
        /// point that snipe distances are measured from.
        /// </summary>
        private int nViewCenterX = 0;

        private int nViewCenterY = 0;

        private GameState nState;

        /// <summary>
        /// Set while a tick runs so that a tick never re-enters while another is in progress.
        /// </summary>
        private bool bInTick = false;

        private IContainer components;

        /// <summary>
        /// The hidden picture boxes that follow only hold the wall images OnPaint draws; they never
        /// show on their own.
        /// </summary>
        private PictureBox picTopLeft;

        private PictureBox picTopRight;

        private PictureBox picBottomLeft;

        private PictureBox picBottomRight;

        private PictureBox picHorizontal;

        private PictureBox picVertical;

        private PictureBox picMiddle;

        private PictureBox picHorizontalNorth;

        private PictureBox picVerticalEast;

        private PictureBox picHorizontalSouth;

        private PictureBox picVerticalWest;

        /// <summary>
        /// A Windows Forms timer owned by components, so its Tick runs on the UI thread alongside
        /// the paint and key handlers.
        /// </summary>
        private Timer timer1;

        public GameState CurrentState
        {
            get
            {
                return this.nState;
            }
        }

        /// <summary>
        /// Counts live list entries, since dead factories and snipes are removed during each tick.
        /// </summary>
        public int FactoriesRemaining
        {
            get
            {
                return this.lstFactories.Count;
            }
        }

        public int FactoriesDestroyed
        {
            get
            {
                return this.nFactoriesDestroyed;
            }
        }

        public int SnipesRemaining
        {
            get
            {
                return this.lstSnipes.Count;
            }
        }

        public int SnipesDestroyed
        {
            get
            {
                return this.nSnipesDestroyed;
            }
        }

        public int LivesRemaining
        {
            get
            {
                return this.nLivesRemaining;
            }
        }

        /// <summary>
        /// The style flags make all drawing happen in OnPaint with double buffering, repaint on
        /// resize, and let the control take focus so it receives keys.
        /// </summary>
        public SnipeViewer()
        {
            this.InitializeComponent();
            base.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            base.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            base.SetStyle(ControlStyles.ResizeRedraw, true);
            base.SetStyle(ControlStyles.Selectable, true);
            base.SetStyle(ControlStyles.UserPaint, true);
        }

        /// <summary>
        /// Throws if a game is Active or Paused; any other state, including a finished game, can be
        /// restarted.
        /// </summary>
        public void StartGame(GameProfile InitData)
        {
            if (this.nState == GameState.Active || this.nState == GameState.Paused)
            {
                throw new Exception("A game is already in action.");
            }
            else
            {
                // Must run before Lives is read: RemoveFace decrements nLivesRemaining for an old
                // face, and the profile value then overwrites that decrement.
                this.RemoveFace();
                this.nFactoryCount = InitData.Factories;
                this.nMaxSnipes = InitData.MaxSnipes;
                this.nLivesRemaining = InitData.Lives;
                this.nSnipePercentFireTest = InitData.SnipeAggression;
                this.nSnipeFireDistance = InitData.FireDistance;
                // Half and quarter are derived before squaring; FireDistance 2400 gives 1200 and
                // 600, which square to 5,760,000, 1,440,000 and 360,000.
                this.nSnipeFireDistanceHalf = this.nSnipeFireDistance / 2;
                this.nSnipeFireDistanceForth = this.nSnipeFireDistance / 4;
                this.bWallBounce = InitData.WallBounce;
                this.bFirstShotStart = InitData.FirstShotStart;
                this.nRoomCount = InitData.RoomCount;
                this.nSnipeFireDistance = this.nSnipeFireDistance * this.nSnipeFireDistance;
                this.nSnipeFireDistanceHalf = this.nSnipeFireDistanceHalf * this.nSnipeFireDistanceHalf;
                this.nSnipeFireDistanceForth = this.nSnipeFireDistanceForth * this.nSnipeFireDistanceForth;
                this.nSnipesDestroyed = 0;
                this.nSnipesCreated = 0;
                this.nFactoriesDestroyed = 0;
                this.nSnipeCreateThreshold = this.nSnipeCreateThresholdPhase1;
                // Phase 3 is three times the cap and phase 2 is half of that, so phase 2 always
                // comes first.
                this.nSnipesPhase3 = this.nMaxSnipes * 3;
                this.nSnipesPhase2 = this.nSnipesPhase3 / 2;
                Grid grid = new Grid(this.nGridWidth, this.nGridHeight, this.nRoomCount);
                this.space = new Space(grid);
                this.lstSnipes.Clear();
                this.lstBullets.Clear();
                // Factories are placed before the face, so the face's IsAreaEmpty check runs with
                // the factories already in the space.
                this.CreateFactories();
                this.CreateFace();
                // Center the view on the new face so the first frame is drawn around it.
                this.nViewCenterX = this.face.CurrentX;
                this.nViewCenterY = this.face.CurrentY;
                this.nState = GameState.Active;
                base.Cursor = MyCursors.Blank;
            }
        }

        /// <summary>
        /// The state changes before GameOver fires, so handlers see the final state, and
        /// timer1_Tick stops simulating because it only runs while Active.
        /// </summary>
        private void EndGame(GameState NewState)
        {
            this.nState = NewState;

            if (this.GameOver != null)
            {
                this.GameOver(this, EventArgs.Empty);
            }

            this.Invalidate();
        }

        /// <summary>
        /// Clears every movement and fire flag, because keys released while the modal dialog has
        /// focus would otherwise leave the face moving or firing. The state goes back to Active
        /// whatever the answer, and the caller ends the game for No or Cancel.
        /// </summary>
        private DialogResult PauseGame()
        {
            this.nState = GameState.Paused;
            this.face.FireDown = false;
            this.face.FireLeft = false;
            this.face.FireRight = false;
            this.face.FireUp = false;
            this.face.MoveDown = false;
            this.face.MoveLeft = false;
            this.face.MoveRight = false;
            this.face.MoveUp = false;
            DialogResult result = MessageBox.Show("Game paused.  Do you want to continue this game?", "Pause", MessageBoxButtons.YesNoCancel);
            // Returns keyboard input to this control after the dialog closes.
            this.Focus();
            this.nState = GameState.Active;
            return result;
        }

        /// <summary>
        /// Retries random cells until the list reaches nFactoryCount, so it returns only once that
        /// many placements pass IsAreaEmpty.
        /// </summary>
        private void CreateFactories()
        {
            this.lstFactories.Clear();

            while (this.lstFactories.Count < this.nFactoryCount)
            {
                int x = RandomNumbers.Next(1, this.nGridWidth);
                int y = RandomNumbers.Next(1, this.nGridHeight);
                // Converts a cell index to the pixel center of that cell: cell 3 becomes 3 *
                // GridCellSize + GridCellSize / 2.
                x = x * Space.GridCellSize + Space.GridCellSize / 2;
                y = y * Space.GridCellSize + Space.GridCellSize / 2;
                if (this.space.IsAreaEmpty(x, y, 2, 2))
                {
                    Factory factory = new Factory(this.space, x, y);
                    this.lstFactories.Add(factory);
                }
            }
        }

        /// <summary>
        /// Each face removed costs one life; with no face present it does nothing and keeps the
        /// count.
        /// </summary>
        private void RemoveFace()
        {
            if (this.face != null)
            {
                this.face.Remove();
                this.face = null;
                this.nLivesRemaining--;
            }
        }

        /// <summary>
        /// With Lives 2, StartGame places the first face with no decrement. The first death leaves
        /// 1 and a new face is placed; the second death leaves 0, so face stays null and the game
        /// is lost.
        /// </summary>
        private void CreateFace()
        {
            this.RemoveFace();

            if (this.nLivesRemaining <= 0)
            {
                return;
            }

            // All bullets are removed on respawn, the snipes' as well as the player's, so the new
            // face starts with none in flight.
            foreach (Bullet bullet in this.lstBullets)
            {
                bullet.Remove();
            }

            this.lstBullets.Clear();
            // Gives the new face 30 loops before it can fire or be shot at.
            this.nFireWaitTicks = 30;

            while (this.face == null)
            {
                int x = RandomNumbers.Next(1, this.nGridWidth);
                int y = RandomNumbers.Next(1, this.nGridHeight);
                x = x * Space.GridCellSize + Space.GridCellSize / 2;
                y = y * Space.GridCellSize + Space.GridCellSize / 2;

                if (this.space.IsAreaEmpty(x, y, 2, 2))
                {
                    this.face = new Face(this.space, x, y);
                }
            }

            this.bAllowShooting = !this.bFirstShotStart;
        }

        /// <summary>
        /// A new Viewport is built on every paint from the current view center. Each visible cell
        /// is mapped to grid coordinates, and any wall value without a case draws nothing. Sprites
        /// are drawn after walls in the order face, factories, snipes, bullets, so later ones cover
        /// earlier ones.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                this.view = new Viewport(this, e.Graphics, this.space, this.nViewCenterX, this.nViewCenterY);
                for (int x = 0; x < this.view.Columns; x++)
                {
                    for (int y = 0; y < this.view.Rows; y++)
                    {
                        Image wall = null;
                        int mapX = this.view.OriginX + x;
                        int mapY = this.view.OriginY + y;
                        switch (this.space.WallAt(mapX, mapY))
                        {
                            case Walls.HorizontalSouth:
                                wall = this.picHorizontalSouth.Image;
                                break;

                            case Walls.BottomLeftCorner:
                                wall = this.picBottomLeft.Image;
                                break;

                            case Walls.BottomRightCorner:
                                wall = this.picBottomRight.Image;
                                break;

                            case Walls.Horizontal:
                                wall = this.picHorizontal.Image;
                                break;

                            case Walls.VerticalWest:
                                wall = this.picVerticalWest.Image;
                                break;

                            case Walls.VerticalEast:
                                wall = this.picVerticalEast.Image;
                                break;

                            case Walls.HorizontalNorth:
                                wall = this.picHorizontalNorth.Image;
                                break;

                            case Walls.TopLeftCorner:
                                wall = this.picTopLeft.Image;
                                break;

                            case Walls.TopRightCorner:
                                wall = this.picTopRight.Image;
                                break;

                            case Walls.Vertical:
                                wall = this.picVertical.Image;
                                break;

                            case Walls.Middle:
                                wall = this.picMiddle.Image;
                                break;
                        }

                        if (wall != null)
                        {
                            this.view.DrawSprite(mapX, mapY, wall);
                        }
                    }

                }

                if (this.face != null)
                {
                    // The shooting flag is passed so that the face's drawing can depend on whether
                    // snipes may fire.
                    this.face.Draw(this.view, this.bAllowShooting);
                }

                foreach (Factory factory in this.lstFactories)
                {
                    factory.Draw(this.view);
                }

                foreach (Snipe snipe in this.lstSnipes)
                {
                    snipe.Draw(this.view);
                }

                foreach (Bullet bullet in this.lstBullets)
                {
                    bullet.Draw(this.view);
                }

                base.OnPaint(e);
            }
            catch (Exception ex)
            {
                // Errors while drawing are written to the console so a failed frame does not stop
                // the control.
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Arrow keys and Escape are caught here because Windows Forms treats them as command and
        /// navigation keys that may not reach OnKeyDown; their releases are handled in OnKeyUp. The
        /// key always goes on to the base handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                if (this.nState == GameState.Active)
                {
                    switch (keyData)
                    {
                        case Keys.Down:
                            this.face.MoveDown = true;
                            break;

                        case Keys.Left:
                            this.face.MoveLeft = true;
                            break;

                        case Keys.Up:
                            this.face.MoveUp = true;
                            break;

                        case Keys.Right:
                            this.face.MoveRight = true;
                            break;

                        case Keys.Escape:
                            // Yes resumes the game, No ends it as Lost, and Cancel ends it as
                            // Aborted.
                            DialogResult result = this.PauseGame();
                            if (result == DialogResult.Cancel)
                            {
                                this.EndGame(GameState.Aborted);
                            }
                            else
                            {
                                if (result == DialogResult.No)
                                {
                                    this.EndGame(GameState.Lost);
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Letter keys set fire flags and extras while the game is Active. S and X both fire down.
        /// K speeds up play, Q hides the face while held, and M turns on bulk spawning only while
        /// below the cap. R is accepted but does nothing.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            try
            {
                if (this.nState == GameState.Active)
                {
                    switch (e.KeyData)
                    {
                        case Keys.W:
                            this.face.FireUp = true;
                            break;

                        case Keys.A:
                            this.face.FireLeft = true;
                            break;

                        case Keys.S:
                        case Keys.X:
                            this.face.FireDown = true;
                            break;

                        case Keys.D:
                            this.face.FireRight = true;
                            break;

                        case Keys.K:
                            this.bAcceleratePlay = true;
                            break;
                        case Keys.Q:
                            // A hidden face also stops snipe volleys, since GenerateBullets
                            // requires face.Visible.
                            this.face.Visible = false;
                            break;

                        case Keys.R:
                            break;

                        case Keys.M:
                            if (this.lstSnipes.Count < this.nMaxSnipes)
                            {
                                this.bGenerateMaxSnipes = true;
                            }
                            break;
                    }
                    base.OnKeyDown(e);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Mirrors OnKeyDown and ProcessCmdKey by clearing the matching flag on release; M has no
        /// release action because bulk spawning turns itself off.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            try
            {
                if (this.nState == GameState.Active)
                {
                    switch (e.KeyData)
                    {
                        case Keys.Left:
                            this.face.MoveLeft = false;
                            break;

                        case Keys.Up:
                            this.face.MoveUp = false;
                            break;

                        case Keys.Right:
                            this.face.MoveRight = false;
                            break;

                        case Keys.Down:
                            this.face.MoveDown = false;
                            break;

                        case Keys.W:
                            this.face.FireUp = false;
                            break;

                        case Keys.A:
                            this.face.FireLeft = false;
                            break;

                        case Keys.S:
                        case Keys.X:
                            this.face.FireDown = false;
                            break;

                        case Keys.D:
                            this.face.FireRight = false;
                            break;

                        case Keys.K:
                            this.bAcceleratePlay = false;
                            break;

                        case Keys.Q:
                            this.face.Visible = true;
                            break;

                    }
                    base.OnKeyUp(e);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Called once per simulation loop. It returns null unless factories remain, the cap is not
        /// reached, and the counter has passed the threshold; with a threshold of 60, the 61st call
        /// spawns. The counter resets before the factory is asked, so a null from the factory still
        /// costs a full wait.
        /// </summary>
        private Snipe CreateSnipe()
        {
            if (this.lstFactories.Count == 0)
            {
                return null;
            }

            if (this.lstSnipes.Count >= this.nMaxSnipes)
            {
                return null;
            }

            if (++this.nSnipeCreateTick <= this.nSnipeCreateThreshold)
            {
                return null;
            }

            this.nSnipeCreateTick = 0;
            // The factory is chosen at random from the survivors.
            Factory factory = this.lstFactories[RandomNumbers.Next(0, this.lstFactories.Count)];
            Snipe snipe = factory.CreateSnipe();

            if (snipe == null)
            {
                return null;
            }

            this.nSnipesCreated++;

            // Below phase 2, each spawn lowers the threshold by 2 from 60 until it reaches 8,
            // which takes 26 spawns. It then stays at 8 until phase 2 is passed, and rises to 20
            // past phase 3.
            if (this.nSnipesCreated > this.nSnipesPhase3)
            {
                this.nSnipeCreateThreshold = this.nSnipeCreateThresholdPhase3;
            }
            else if (this.nSnipesCreated > this.nSnipesPhase2)
            {
                this.nSnipeCreateThreshold = this.nSnipeCreateThresholdPhase2;
            }
            else if (this.nSnipeCreateThreshold > this.nSnipeCreateThresholdPhase2)
            {
                this.nSnipeCreateThreshold -= 2;
            }

            return snipe;
        }

        /// <summary>
        /// Runs once per loop after the DoTick calls. While nFireWaitTicks is above zero, nothing
        /// fires. After that the face may fire every loop, and snipes fire in volleys every fourth
        /// eligible call, only once the face has shot or FirstShotStart is off, and only while the
        /// face is visible.
        /// </summary>
        private void GenerateBullets()
        {
            if (this.nFireWaitTicks > 0)
            {
                this.nFireWaitTicks--;
            }
            else
            {
                Bullet bullet = this.face.CreateBullet();

                if (bullet != null)
                {
                    // The first player bullet after a respawn allows snipes to return fire.
                    this.bAllowShooting = true;
                    bullet.Bounce = this.bWallBounce;
                    this.lstBullets.Add(bullet);
                }

                if (this.lstSnipes.Count != 0)
                {
                    if (this.bAllowShooting && this.face.Visible)
                    {
                        if (++this.nSnipeFireTicks >= this.nSnipeFireThreshold)
                        {
                            this.nSnipeFireTicks = 0;
                            int nInRange = 0;

                            List<Snipe> lstShootableSnipes = new List<Snipe>();

                            foreach (Snipe snipe in this.lstSnipes)
                            {
                                // Every snipe is reset to not agitated, so only those in range
                                // this volley are marked.
                                snipe.Aggitated = false;

                                if (snipe.CanFire)
                                {
                                    // Squared distance from the view center, which is the face
                                    // position at the end of the last tick, to the point the snipe
                                    // would fire from.
                                    snipe.Distance2 = this.space.Distance2(this.nViewCenterX, this.nViewCenterY, snipe.FireX, snipe.FireY);
                                    if (snipe.Distance2 < this.nSnipeFireDistance)
                                    {
                                        snipe.Aggitated = true;

                                        // A snipe is added up to three times: once in range, again
                                        // inside half range and again inside quarter range, which
                                        // makes closer snipes likelier picks below.
                                        lstShootableSnipes.Add(snipe);
                                        if (snipe.Distance2 < this.nSnipeFireDistanceHalf)
                                        {
                                            lstShootableSnipes.Add(snipe);
                                        }
                                        if (snipe.Distance2 < this.nSnipeFireDistanceForth)
                                        {
                                            lstShootableSnipes.Add(snipe);
                                        }
                                        nInRange++;
                                    }

                                    // Every snipe able to fire is cocked, even when out of range,
                                    // but only in-range ones can be picked.
                                    snipe.Cocked = true;
                                }
                            }
                            if (nInRange != 0)
                            {
                                // Integer math: 25 in range at 10 percent gives 2 attempts; 5 in
                                // range gives 0, which is raised to 1.
                                int nTestFire = nInRange * this.nSnipePercentFireTest / 100;
                                if (nTestFire < 1)
                                {
                                    nTestFire = 1;
                                }
                                // Only picks of cocked snipes count down, and a snipe that fires
                                // is uncocked, so it cannot fire twice in one volley. A blocked
                                // snipe still uses up an attempt and stays cocked.
                                while (nTestFire > 0)
                                {
                                    Snipe snipe = lstShootableSnipes[RandomNumbers.Next(0, lstShootableSnipes.Count)];
                                    if (snipe.Cocked)
                                    {
                                        Bullet snipeBullet = this.TestFireSnipe(snipe);
                                        if (snipeBullet != null)
                                        {
                                            this.lstBullets.Add(snipeBullet);
                                            snipe.Cocked = false;
                                        }
                                        nTestFire--;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tries the snipe's facing direction first. A blocked snipe beyond half range gives up.
        /// Otherwise, with nPercentDiagonalShots chance, it tries the diagonals: a vertically
        /// facing snipe (Dx 0) tries (1,Dy) then (-1,Dy), and any other tries (Dx,1) then (Dx,-1).
        /// Distance2 must already be set by GenerateBullets.
        /// </summary>
        private Bullet TestFireSnipe(Snipe snipe)
        {
            int Dx = snipe.DirectionX;
            int Dy = snipe.DirectionY;
            Bullet bullet = this.TestFireSnipe(snipe, Dx, Dy);
            if (bullet != null)
            {
                return bullet;
            }

            if (snipe.Distance2 > this.nSnipeFireDistanceHalf)
            {
                return null;
            }

            if (RandomNumbers.Percent(this.nPercentDiagonalShots))
            {
                if (Dx == 0)
                {
                    bullet = this.TestFireSnipe(snipe, 1, Dy);
                    if (bullet != null)
                    {
                        return bullet;
                    }
                    bullet = this.TestFireSnipe(snipe, -1, Dy);
                    if (bullet != null)
                    {
                        return bullet;
                    }
                }
                else
                {
                    bullet = this.TestFireSnipe(snipe, Dx, 1);
                    if (bullet != null)
                    {
                        return bullet;
                    }
                    bullet = this.TestFireSnipe(snipe, Dx, -1);
                    if (bullet != null)
                    {
                        return bullet;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Fires only when the space reports a line of sight from the snipe's fire point, along the
        /// given direction, to the face's current position. OnSnipeFire is called on the snipe
        /// before the bullet is created.
        /// </summary>
        private Bullet TestFireSnipe(Snipe snipe, int DirX, int DirY)
        {
            int fireSnipeX = snipe.FireX;
            int fireSnipeY = snipe.FireY;
            if (!this.space.InLineOfSight(fireSnipeX, fireSnipeY, DirX, DirY, this.face.CurrentX, this.face.CurrentY))
            {
                return null;
            }

            snipe.OnSnipeFire();
            return new Bullet(this.space, BulletType.Snipe, fireSnipeX, fireSnipeY, DirX, DirY);
        }

        /// <summary>
        /// Each tick runs its loops in a fixed order. It spawns, calls DoTick on everything,
        /// generates bullets, calls Test on everything, then prunes the dead. Removal waits until
        /// every foreach has finished, because changing a list during foreach would throw.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (this.nState == GameState.Active)
            {
                if (!this.bInTick)
                {
                    this.bInTick = true;
                    try
                    {
                        // Cycles Bullet.Phase through 0 to 3, once per timer tick rather than once
                        // per loop.
                        Bullet.Phase = ++Bullet.Phase % 4;
                        int nLoopsCnt = this.nLoopsPerTick;

                        if (this.bAcceleratePlay)
                        {
                            // Holding K runs 40 loops per tick instead of 2.
                            nLoopsCnt = nLoopsCnt * 20;
                        }

                        if (this.bGenerateMaxSnipes)
                        {
                            // M runs loops without a practical limit until the cap is reached or
                            // no factories remain, where the check below breaks out.
                            nLoopsCnt = int.MaxValue;
                        }

                        for (int i = 0; i < nLoopsCnt; i++)
                        {
                            Snipe newSnipe = this.CreateSnipe();
                            if (newSnipe != null)
                            {
                                this.lstSnipes.Add(newSnipe);
                            }
                            this.face.DoTick();
                            foreach (Factory factory in this.lstFactories)
                            {
                                factory.DoTick();
                            }

                            foreach (Snipe snipe in this.lstSnipes)
                            {
                                snipe.DoTick();
                            }

                            foreach (Bullet bullet in this.lstBullets)
                            {
                                bullet.DoTick();
                            }

                            this.GenerateBullets();
                            this.face.Test();
                            
                            foreach (Factory factory in this.lstFactories)
                            {
                                factory.Test();
                            }

                            foreach (Snipe snipe in this.lstSnipes)
                            {
                                snipe.Test();
                            }
                            
                            foreach (Bullet bullet in this.lstBullets)
                            {
                                bullet.Test();
                            }

                            // After RemoveAt, the next entry shifts into index j, so j is stepped
                            // back to avoid skipping it; the same pattern prunes snipes and
                            // bullets.
                            for (int j = 0; j < this.lstFactories.Count; j++)
                            {
                                Factory factory = this.lstFactories[j];
                                if (!factory.IsAlive)
                                {
                                    factory.Remove();
                                    this.nFactoriesDestroyed++;
                                    this.lstFactories.RemoveAt(j);
                                    j--;
                                }
                            }

                            for (int j = 0; j < this.lstSnipes.Count; j++)
                            {
                                Snipe snipe = this.lstSnipes[j];
                                if (!snipe.IsAlive)
                                {
                                    snipe.Remove();
                                    this.nSnipesDestroyed++;
                                    this.lstSnipes.RemoveAt(j);
                                    j--;
                                }
                            }

                            for (int j = 0; j < this.lstBullets.Count; j++)
                            {
                                Bullet bullet = this.lstBullets[j];
                                if (!bullet.IsAlive)
                                {
                                    bullet.Remove();
                                    this.lstBullets.RemoveAt(j);
                                    j--;
                                }
                            }

                            if (this.bGenerateMaxSnipes && (this.lstSnipes.Count >= this.nMaxSnipes || this.lstFactories.Count == 0))
                            {
                                this.bGenerateMaxSnipes = false;
                                break;
                            }
                        }

                        // Face death is handled once per tick, after all loops, so a dead face is
                        // replaced only here. CreateFace costs a life and leaves face null when
                        // none remain.
                        if (!this.face.IsAlive)
                        {
                            this.CreateFace();
                        }

                        if (this.face == null)
                        {
                            this.EndGame(GameState.Lost);
                        }
                        else
                        {
                            this.nViewCenterX = this.face.CurrentX;
                            this.nViewCenterY = this.face.CurrentY;

                            // The game is won only when both factories and snipes are gone, so
                            // leftover snipes must be destroyed after the last factory.
                            if (this.lstFactories.Count == 0 && this.lstSnipes.Count == 0)
                            {
                                this.EndGame(GameState.Won);
                            }
                        }

                        // One repaint per tick, however many loops ran.
                        this.Invalidate();
                    }
                    catch (Exception ex)
                    {
                        // Errors in a tick are logged and the finally block clears bInTick, so the
                        // next tick can still run.
                        Console.WriteLine(ex.Message);
                    }
                    finally
                    {
                        this.bInTick = false;
                    }
                }
            }
        }

        /// <summary>
        /// Disposing components also disposes timer1, which the container owns.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout code for the hidden wall-image picture boxes and the timer. The timer is enabled
        /// here with a 70 ms interval, so it ticks from construction, but each tick does nothing
        /// until StartGame sets the state to Active.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SnipeViewer));
            this.picTopLeft = new System.Windows.Forms.PictureBox();
            this.picTopRight = new System.Windows.Forms.PictureBox();
            this.picBottomLeft = new System.Windows.Forms.PictureBox();
            this.picBottomRight = new System.Windows.Forms.PictureBox();
            this.picHorizontal = new System.Windows.Forms.PictureBox();
            this.picVertical = new System.Windows.Forms.PictureBox();
            this.picMiddle = new System.Windows.Forms.PictureBox();
            this.picHorizontalNorth = new System.Windows.Forms.PictureBox();
            this.picVerticalEast = new System.Windows.Forms.PictureBox();
            this.picHorizontalSouth = new System.Windows.Forms.PictureBox();
            this.picVerticalWest = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picTopLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTopRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBottomLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBottomRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHorizontal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picVertical)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMiddle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHorizontalNorth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picVerticalEast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHorizontalSouth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picVerticalWest)).BeginInit();
            this.SuspendLayout();
            // 
            // picTopLeft
            // 
            this.picTopLeft.BackColor = System.Drawing.Color.Transparent;
            this.picTopLeft.Image = ((System.Drawing.Image)(resources.GetObject("picTopLeft.Image")));
            this.picTopLeft.Location = new System.Drawing.Point(27, 27);
            this.picTopLeft.Name = "picTopLeft";
            this.picTopLeft.Size = new System.Drawing.Size(24, 24);
            this.picTopLeft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picTopLeft.TabIndex = 0;
            this.picTopLeft.TabStop = false;
            this.picTopLeft.Visible = false;
            // 
            // picTopRight
            // 
            this.picTopRight.BackColor = System.Drawing.Color.Transparent;
            this.picTopRight.Image = ((System.Drawing.Image)(resources.GetObject("picTopRight.Image")));
            this.picTopRight.Location = new System.Drawing.Point(94, 27);
            this.picTopRight.Name = "picTopRight";
            this.picTopRight.Size = new System.Drawing.Size(24, 24);
            this.picTopRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picTopRight.TabIndex = 1;
            this.picTopRight.TabStop = false;
            this.picTopRight.Visible = false;
            // 
            // picBottomLeft
            // 
            this.picBottomLeft.BackColor = System.Drawing.Color.Transparent;
            this.picBottomLeft.Image = ((System.Drawing.Image)(resources.GetObject("picBottomLeft.Image")));
            this.picBottomLeft.Location = new System.Drawing.Point(27, 101);
            this.picBottomLeft.Name = "picBottomLeft";
            this.picBottomLeft.Size = new System.Drawing.Size(24, 24);
            this.picBottomLeft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBottomLeft.TabIndex = 2;
            this.picBottomLeft.TabStop = false;
            this.picBottomLeft.Visible = false;
            // 
            // picBottomRight
            // 
            this.picBottomRight.BackColor = System.Drawing.Color.Transparent;
            this.picBottomRight.Image = ((System.Drawing.Image)(resources.GetObject("picBottomRight.Image")));
            this.picBottomRight.Location = new System.Drawing.Point(94, 101);
            this.picBottomRight.Name = "picBottomRight";
            this.picBottomRight.Size = new System.Drawing.Size(24, 24);
            this.picBottomRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBottomRight.TabIndex = 3;
            this.picBottomRight.TabStop = false;
            this.picBottomRight.Visible = false;
            // 
            // picHorizontal
            // 
            this.picHorizontal.BackColor = System.Drawing.Color.Transparent;
            this.picHorizontal.Image = ((System.Drawing.Image)(resources.GetObject("picHorizontal.Image")));
            this.picHorizontal.Location = new System.Drawing.Point(60, 130);
            this.picHorizontal.Name = "picHorizontal";
            this.picHorizontal.Size = new System.Drawing.Size(24, 24);
            this.picHorizontal.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picHorizontal.TabIndex = 4;
            this.picHorizontal.TabStop = false;
            this.picHorizontal.Visible = false;
            // 
            // picVertical
            // 
            this.picVertical.BackColor = System.Drawing.Color.Transparent;
            this.picVertical.Image = ((System.Drawing.Image)(resources.GetObject("picVertical.Image")));
            this.picVertical.Location = new System.Drawing.Point(129, 66);
            this.picVertical.Name = "picVertical";
            this.picVertical.Size = new System.Drawing.Size(24, 24);
            this.picVertical.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picVertical.TabIndex = 5;
            this.picVertical.TabStop = false;
            this.picVertical.Visible = false;
            // 
            // picMiddle
            // 
            this.picMiddle.BackColor = System.Drawing.Color.Transparent;
            this.picMiddle.Image = ((System.Drawing.Image)(resources.GetObject("picMiddle.Image")));
            this.picMiddle.Location = new System.Drawing.Point(60, 66);
            this.picMiddle.Name = "picMiddle";
            this.picMiddle.Size = new System.Drawing.Size(24, 24);
            this.picMiddle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picMiddle.TabIndex = 6;
            this.picMiddle.TabStop = false;
            this.picMiddle.Visible = false;
            // 
            // picHorizontalNorth
            // 
            this.picHorizontalNorth.BackColor = System.Drawing.Color.Transparent;
            this.picHorizontalNorth.Image = ((System.Drawing.Image)(resources.GetObject("picHorizontalNorth.Image")));
            this.picHorizontalNorth.Location = new System.Drawing.Point(60, 27);
            this.picHorizontalNorth.Name = "picHorizontalNorth";
            this.picHorizontalNorth.Size = new System.Drawing.Size(24, 24);
            this.picHorizontalNorth.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picHorizontalNorth.TabIndex = 7;
            this.picHorizontalNorth.TabStop = false;
            this.picHorizontalNorth.Visible = false;
            // 
            // picVerticalEast
            // 
            this.picVerticalEast.BackColor = System.Drawing.Color.Transparent;
            this.picVerticalEast.Image = ((System.Drawing.Image)(resources.GetObject("picVerticalEast.Image")));
            this.picVerticalEast.Location = new System.Drawing.Point(94, 66);
            this.picVerticalEast.Name = "picVerticalEast";
            this.picVerticalEast.Size = new System.Drawing.Size(24, 24);
            this.picVerticalEast.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picVerticalEast.TabIndex = 8;
            this.picVerticalEast.TabStop = false;
            this.picVerticalEast.Visible = false;
            // 
            // picHorizontalSouth
            // 
            this.picHorizontalSouth.BackColor = System.Drawing.Color.Transparent;
            this.picHorizontalSouth.Image = ((System.Drawing.Image)(resources.GetObject("picHorizontalSouth.Image")));
            this.picHorizontalSouth.Location = new System.Drawing.Point(60, 101);
            this.picHorizontalSouth.Name = "picHorizontalSouth";
            this.picHorizontalSouth.Size = new System.Drawing.Size(24, 24);
            this.picHorizontalSouth.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picHorizontalSouth.TabIndex = 9;
            this.picHorizontalSouth.TabStop = false;
            this.picHorizontalSouth.Visible = false;
            // 
            // picVerticalWest
            // 
            this.picVerticalWest.BackColor = System.Drawing.Color.Transparent;
            this.picVerticalWest.Image = ((System.Drawing.Image)(resources.GetObject("picVerticalWest.Image")));
            this.picVerticalWest.Location = new System.Drawing.Point(27, 66);
            this.picVerticalWest.Name = "picVerticalWest";
            this.picVerticalWest.Size = new System.Drawing.Size(24, 24);
            this.picVerticalWest.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picVerticalWest.TabIndex = 10;
            this.picVerticalWest.TabStop = false;
            this.picVerticalWest.Visible = false;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 70;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // SnipeViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.picVerticalWest);
            this.Controls.Add(this.picHorizontalSouth);
            this.Controls.Add(this.picVerticalEast);
            this.Controls.Add(this.picHorizontalNorth);
            this.Controls.Add(this.picMiddle);
            this.Controls.Add(this.picVertical);
            this.Controls.Add(this.picHorizontal);
            this.Controls.Add(this.picBottomRight);
            this.Controls.Add(this.picBottomLeft);
            this.Controls.Add(this.picTopRight);
            this.Controls.Add(this.picTopLeft);
            this.Name = "SnipeViewer";
            this.Size = new System.Drawing.Size(433, 305);
            ((System.ComponentModel.ISupportInitialize)(this.picTopLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTopRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBottomLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBottomRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHorizontal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picVertical)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMiddle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHorizontalNorth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picVerticalEast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHorizontalSouth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picVerticalWest)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
