/*
 * Loads cursors embedded as resources named from the namespace, the cursor name and a .cur suffix,
 * building each once and caching it in a static field; Blank is the only one exposed.
 */
using System;
using System.Windows.Forms;
using System.IO;


namespace CSnipes
{
    public class MyCursors
    {
        private static Cursor objBlank;

        private static Cursor GetCursor(ref Cursor Target, string Name)
        {
            try
            {
                if (Target == null)
                {
                    Type type = new MyCursors().GetType();
                    string FullName = type.Namespace + "." + Name + ".cur";
                    Stream s = type.Assembly.GetManifestResourceStream(FullName);
                    Target = new Cursor(s);
                    s.Close();
                }
            }
            catch
            {
                // The fallback is cached too, so a failed load is not retried.
                Target = Cursors.Default;
            }

            return Target;
        }


        public static Cursor Blank
        {
           get
           {
               return GetCursor(ref objBlank, "Blank");
           }
        }
    }
}
