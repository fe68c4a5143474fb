/*
 * Holds the game settings and the main window's position and size, and can load them from and save
 * them to an XML file beside the executable. When state saving is on, the constructor reads the
 * file once and sends game values through the property setters, so Limit clamps each one. Save
 * writes everything back as attributes of a Settings root element. SaveWindow only copies the
 * form's bounds into memory, so they reach disk only when Save runs afterwards. RestoreWindow
 * applies them, falling back to a centred default and keeping the form on screen through
 * SafeLocation.
 */
using System;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Windows.Forms;


namespace CSnipes
{
    /// <summary>
    /// Encapsulates the game profile.
    /// </summary>
    public class GameProfile
    {
        /// <summary>
        /// When false, nothing is read at construction and Save does nothing, so settings last only
        /// for the session.
        /// </summary>
        private bool bSaveState;

        // Window location

        private bool bWallBounce;
        private bool bFirstShotStart;
        private int nLeft;
        private int nTop;
        private int nWidth;
        private int nHeight;

        // Game Settings

        private int nFactories = 10;
        private int nMaxSnipes = 250;
        private int nLives = 2;
        private int nSnipeAggression = 10;
        private int nFireDistance = 50;
        private int nRoomCount = 3;

        /// <summary>
        /// Constructor
        /// bSaveState is true to save game state and window settings.
        /// </summary>
        public GameProfile(bool SaveGameState)
        {
            // Any failure while reading, such as a malformed file, is swallowed. Fields keep their
            // defaults, or whatever values LoadFromXml had already applied before the failure.
            try
            {
                bSaveState = SaveGameState;

                if (!bSaveState)
                    return;
                
                string FullName = SettingsFile;
                if (File.Exists(FullName))
                {
                    XmlDocument xd = new XmlDocument();
                    xd.Load(FullName);
                    LoadFromXml(xd.DocumentElement);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// If profile is saving state, save to XML file.
        /// </summary>
        public void Save()
        {
            if (!bSaveState)
                return;

            // Unlike the constructor, errors here are not caught and reach the caller.
            XmlDocument xd = new XmlDocument();
            XmlElement xmlThis = xd.CreateElement("Settings");
            xd.AppendChild(xmlThis);
            
            SaveToXml(xmlThis);

            xd.Save(SettingsFile);
        }

        #region Public Properties

        public int Factories
        {
            get
            {
                return nFactories;
            }

            set
            {
                nFactories = Limit(value, 4, 25);
            }
        }

        public int MaxSnipes
        {
            get
            {
                return nMaxSnipes;
            }

            set
            {
                nMaxSnipes = Limit(value, 40, 500);
            }
        }

        public int RoomCount
        {
            get
            {
                return nRoomCount;
            }

            set
            {
                nRoomCount = Limit(value, 0, 10);
            }
        }

        public int Lives
        {
            get
            {
                return nLives;
            }

            set
            {
                nLives = Limit(value, 1, 10);
            }
        }

        public int SnipeAggression
        {
            get
            {
                return nSnipeAggression;
            }

            set
            {
                nSnipeAggression = Limit(value, 5, 60);
            }
        }

        public int FireDistance
        {
            get
            {
                return nFireDistance;
            }

            set
            {
                nFireDistance = Limit(value, 10, 50);
            }
        }

        public bool WallBounce
        {
            get
            {
                return bWallBounce;
            }

            set
            {
                bWallBounce = value;
            }
        }

        public bool FirstShotStart
        {
            get
            {
                return bFirstShotStart;
            }

            set
            {
                bFirstShotStart = value;
            }
        }
        #endregion

        /// <summary>
        /// Clamps n into [Min, Max] inclusive; with Min 4 and Max 25, 30 gives 25, 2 gives 4 and 12
        /// stays 12.
        /// </summary>
        private int Limit(int n, int Min, int Max)
        {
            if (n < Min)
                return Min;

            if (n > Max)
                return Max;

            return n;
        }

        public string SettingsFile
        {
            get
            {
                // The file lives in the application's startup folder, so saving needs write access
                // there.
                return Path.Combine(Application.StartupPath, "Settings.xml");
            }
        }

        private void LoadFromXml(System.Xml.XmlElement xmlThis)
        {
            // Each read passes the current field value as its fallback argument. Game values then
            // go through the clamping setters, while the four window values are stored unchecked.
            this.Factories = XmlSupport.Read(xmlThis, "Factories", nFactories);
            this.MaxSnipes = XmlSupport.Read(xmlThis, "MaxSnipes", nMaxSnipes);
            this.RoomCount = XmlSupport.Read(xmlThis, "RoomCount", nRoomCount);
            this.Lives = XmlSupport.Read(xmlThis, "Lives", nLives);
            this.SnipeAggression = XmlSupport.Read(xmlThis, "SnipeAggression", nSnipeAggression);
            this.FireDistance = XmlSupport.Read(xmlThis, "FireDistance", nFireDistance);
            this.WallBounce = XmlSupport.Read(xmlThis, "WallBounce", bWallBounce);
            this.FirstShotStart = XmlSupport.Read(xmlThis, "FirstShotStart", bFirstShotStart);
            nLeft = XmlSupport.Read(xmlThis, "Left", nLeft);
            nTop = XmlSupport.Read(xmlThis, "Top", nTop);
            nWidth = XmlSupport.Read(xmlThis, "Width", nWidth);
            nHeight = XmlSupport.Read(xmlThis, "Height", nHeight);
        }

        private void SaveToXml(System.Xml.XmlElement xmlThis)
        {    
            xmlThis.SetAttribute("Factories", nFactories.ToString());
            xmlThis.SetAttribute("MaxSnipes", nMaxSnipes.ToString());
            xmlThis.SetAttribute("RoomCount", nRoomCount.ToString());
            xmlThis.SetAttribute("Lives", nLives.ToString());
            xmlThis.SetAttribute("SnipeAggression", nSnipeAggression.ToString());
            xmlThis.SetAttribute("FireDistance", nFireDistance.ToString());
            // Booleans are written with bool.ToString, giving True or False.
            xmlThis.SetAttribute("WallBounce", bWallBounce.ToString());
            xmlThis.SetAttribute("FirstShotStart", bFirstShotStart.ToString());
            xmlThis.SetAttribute("Left", nLeft.ToString());
            xmlThis.SetAttribute("Top", nTop.ToString());
            xmlThis.SetAttribute("Width", nWidth.ToString());
            xmlThis.SetAttribute("Height", nHeight.ToString());
        }

        /// <summary>
        /// Save window state in memory.
        /// </summary>
        public void SaveWindow(Form frm)
        {
            nLeft = frm.Left;
            nTop = frm.Top;
            nWidth = frm.Width;
            nHeight = frm.Height;
        }

        /// <summary>
        /// Restore window size and location.
        /// </summary>
        public void RestoreWindow(Form frm)
        {
            // A zero width or height means no window size was loaded or stored. Example: a 1920 by
            // 1080 primary screen at the origin gives 1536 by 864, top 108 and left 192, centring
            // the window.
            if (nWidth == 0 || nHeight == 0)
            {
                Rectangle r = Screen.PrimaryScreen.Bounds;
                nWidth = r.Width * 8/10;
                nHeight = r.Height * 8/10;
                nTop = r.Top + (r.Height - nHeight) / 2;
                nLeft = r.Left + (r.Width - nWidth) / 2;
            }

            // Size is applied before SafeLocation because that method measures the form's current
            // Width and Height.
            frm.Size = new Size(nWidth, nHeight);
            SafeLocation(frm, nLeft, nTop);
        }

        /// <summary>
        /// Move to the given location, testing to be sure it's within a visible area.
        /// </summary>
        public void SafeLocation(Form frm, int TargetX, int TargetY)
        {
            int nX = TargetX;
            int nY = TargetY;

            // Check for next to a screen

            bool bFound = false;
            // The whole window rectangle must fit inside a single screen's working area; a window
            // spanning two screens counts as not found.
            Rectangle r = new Rectangle(TargetX, TargetY, frm.Width, frm.Height);
            

            foreach(Screen SurfaceScreen in Screen.AllScreens)
            {
                Rectangle rWork = SurfaceScreen.WorkingArea;

                if (rWork.Contains(r))
                {
                    bFound = true;
                    break;
                }
            }
            
            // Just inside screen if not

            if (!bFound)
            {
                // Uses the working area of the screen holding most of the form at its current
                // position. Left and top are clamped first, then right and bottom, so a form
                // larger than the area ends up on the right or bottom edge. Example: with an area
                // 1000 wide from 0, a form 400 wide at x 800 moves to x 600.
                Rectangle rWork = Screen.GetWorkingArea(frm);

                if (nX < rWork.Left) nX = rWork.Left;
                if (nY < rWork.Top) nY = rWork.Top;
                if (nX + frm.Width > rWork.Right) nX = rWork.Right - frm.Width;
                if (nY + frm.Height > rWork.Bottom) nY = rWork.Bottom - frm.Height;
            }

            frm.Location = new Point(nX, nY);
        }
    }
}
