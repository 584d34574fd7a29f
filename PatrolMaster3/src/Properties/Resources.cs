/*
 * Provides the images that menus, toolbars and views use, one static property per image. Every
 * property calls the same private method, so all of them give the same kind of image. Each read
 * builds a new object rather than returning a cached one. Code that needs an image in several
 * places therefore gets a separate instance each time it reads the property.
 */
using System.Drawing;

namespace PatrolMaster3.Properties
{
    /// <summary>
    /// The program's images. Their art is missing: each is one blank placeholder image.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Builds a 16 by 16 bitmap in the default 32-bit ARGB format with every pixel zero, so it
        /// draws as fully transparent. A new Bitmap is made on every call. Two reads of the same
        /// property give two distinct objects that compare unequal by reference, and each one holds
        /// GDI+ resources until it is disposed.
        /// </summary>
        private static Bitmap Placeholder()
        {
            return new Bitmap(16, 16);
        }

        /// <summary>
        /// All the properties below follow this pattern and differ only in name. A caller that
        /// keeps an image, for example by assigning it to a button, owns that instance for as long
        /// as it keeps it.
        /// </summary>
        internal static Bitmap ActualSizeHS { get { return Placeholder(); } }
        internal static Bitmap Add { get { return Placeholder(); } }
        internal static Bitmap CalculatorHSPlus1 { get { return Placeholder(); } }
        internal static Bitmap CanvasScaleHS { get { return Placeholder(); } }
        internal static Bitmap CheckBoxHS { get { return Placeholder(); } }
        internal static Bitmap Control_ErrorProvider { get { return Placeholder(); } }
        internal static Bitmap Czytnik { get { return Placeholder(); } }
        internal static Bitmap DeleteFolderHS { get { return Placeholder(); } }
        internal static Bitmap DeleteHS { get { return Placeholder(); } }
        internal static Bitmap EditTableHS { get { return Placeholder(); } }
        internal static Bitmap ExpirationHS { get { return Placeholder(); } }
        internal static Bitmap Help2 { get { return Placeholder(); } }
        internal static Bitmap Home { get { return Placeholder(); } }
        internal static Bitmap Info { get { return Placeholder(); } }
        internal static Bitmap Info3 { get { return Placeholder(); } }
        internal static Bitmap Info4 { get { return Placeholder(); } }
        internal static Bitmap List_BulletsHS { get { return Placeholder(); } }
        internal static Bitmap List_NumberedHS { get { return Placeholder(); } }
        internal static Bitmap PrimaryKeyHS { get { return Placeholder(); } }
        internal static Bitmap PrintHS { get { return Placeholder(); } }
        internal static Bitmap ProtectFormHS { get { return Placeholder(); } }
        internal static Bitmap PunktyKontrolne { get { return Placeholder(); } }
        internal static Bitmap RefreshDocViewHS { get { return Placeholder(); } }
        internal static Bitmap Strażnicy { get { return Placeholder(); } }
        internal static Bitmap SychronizeListHS { get { return Placeholder(); } }
        internal static Bitmap Trasy { get { return Placeholder(); } }
        internal static Bitmap TreeView { get { return Placeholder(); } }
        internal static Bitmap UsersSmall { get { return Placeholder(); } }
        internal static Bitmap Web { get { return Placeholder(); } }
        /// <summary>
        /// The underscore-prefixed names follow the same pattern and return the same kind of image
        /// as the others.
        /// </summary>
        internal static Bitmap _001 { get { return Placeholder(); } }
        internal static Bitmap _002 { get { return Placeholder(); } }
        internal static Bitmap _003_1 { get { return Placeholder(); } }
        internal static Bitmap _004 { get { return Placeholder(); } }
        internal static Bitmap _005 { get { return Placeholder(); } }
        internal static Bitmap _006 { get { return Placeholder(); } }
        internal static Bitmap _007 { get { return Placeholder(); } }
        internal static Bitmap _008 { get { return Placeholder(); } }
        internal static Bitmap _009 { get { return Placeholder(); } }
        internal static Bitmap _010 { get { return Placeholder(); } }
        internal static Bitmap _011 { get { return Placeholder(); } }
        internal static Bitmap _012 { get { return Placeholder(); } }
        internal static Bitmap _013 { get { return Placeholder(); } }
        internal static Bitmap _014 { get { return Placeholder(); } }
        internal static Bitmap _015 { get { return Placeholder(); } }
        internal static Bitmap _03 { get { return Placeholder(); } }
        /// <summary>
        /// Lower-case names are read the same way as the rest; their case must match exactly where
        /// they are used.
        /// </summary>
        internal static Bitmap back { get { return Placeholder(); } }
        internal static Bitmap checkpoint_patrol { get { return Placeholder(); } }
        internal static Bitmap clock1 { get { return Placeholder(); } }
        internal static Bitmap compareversionsHS { get { return Placeholder(); } }
        internal static Bitmap database { get { return Placeholder(); } }
        internal static Bitmap karta { get { return Placeholder(); } }
        internal static Bitmap karta_unknown { get { return Placeholder(); } }
        internal static Bitmap next { get { return Placeholder(); } }
        internal static Bitmap operatorzy { get { return Placeholder(); } }
        internal static Bitmap syst1 { get { return Placeholder(); } }
    }
}
