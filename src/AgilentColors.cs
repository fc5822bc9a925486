/*
 * Supplies a fixed palette as WPF Color values and frozen SolidColorBrush objects, one of each per
 * CacheSlot. Each public property passes its slot to GetBrush or GetColor. GetBrush builds its
 * brush through CreateBrush, which reads the colour back through GetColor, and GetColor unpacks
 * the slot's packed word from _ArgbValues via CreateColor. Both results are cached per slot on
 * first read under one shared lock. The slot's numeric value indexes every array, and
 * GetIndexForColorName maps a slot name to that same index for callers of ArgbValues.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Windows.Media;
using JetBrains.Annotations;

namespace Agilent.Ccl.Application.Gui
{
    /// <summary>
    /// AgilentColors holds colors that are defined by the Marketing
    /// Guidlines for applications.
    /// </summary>
    public static class AgilentColors
    {
        /// <summary>
        /// Optional Colors used with dark background
        /// </summary>
        public static SolidColorBrush BlueBrush
        {
            // Each brush getter returns the slot's cached frozen brush, created on the first read,
            // so every read returns the same instance.
            get { return GetBrush(CacheSlot.Blue); }
        }
        /// <summary>
        /// Like the other brush getters, this returns a frozen brush, so it cannot be changed and
        /// the same instance can be used from any thread.
        /// </summary>
        [NotNull]
        public static SolidColorBrush PaleGrayBrush
        {
            get { return GetBrush(CacheSlot.PaleGray); }
        }

        [NotNull]
        public static SolidColorBrush LightGrayBrush
        {
            get { return GetBrush(CacheSlot.LightGray); }
        }

        [NotNull]
        public static SolidColorBrush DarkGrayBrush
        {
            get { return GetBrush(CacheSlot.DarkGray); }
        }

        [NotNull]
        public static SolidColorBrush YellowBrush
        {
            get { return GetBrush(CacheSlot.Yellow); }
        }

        [NotNull]
        public static SolidColorBrush MustardBrush
        {
            get { return GetBrush(CacheSlot.Mustard); }
        }

        [NotNull]
        public static SolidColorBrush VibrantOrangeBrush
        {
            get { return GetBrush(CacheSlot.VibrantOrange); }
        }

        [NotNull]
        public static SolidColorBrush OrangeBrush
        {
            get { return GetBrush(CacheSlot.Orange); }
        }

        [NotNull]
        public static SolidColorBrush MaroonBrush
        {
            get { return GetBrush(CacheSlot.Maroon); }
        }

        [NotNull]
        public static SolidColorBrush BerryBrush
        {
            get { return GetBrush(CacheSlot.Berry); }
        }

        [NotNull]
        public static SolidColorBrush VibrantVioletBrush
        {
            get { return GetBrush(CacheSlot.VibrantViolet); }
        }

        [NotNull]
        public static SolidColorBrush DarkPurpleBrush
        {
            get { return GetBrush(CacheSlot.DarkPurple); }
        }

        [NotNull]
        public static SolidColorBrush LightBlueBrush
        {
            get { return GetBrush(CacheSlot.LightBlue); }
        }

        [NotNull]
        public static SolidColorBrush LimeGreenBrush
        {
            get { return GetBrush(CacheSlot.LimeGreen); }
        }

        [NotNull]
        public static SolidColorBrush VibrantOliveBrush
        {
            get { return GetBrush(CacheSlot.VibrantOlive); }
        }

        [NotNull]
        public static SolidColorBrush BrownBrush
        {
            get { return GetBrush(CacheSlot.Brown); }
        }

        [NotNull]
        public static SolidColorBrush PeachBrush
        {
            get { return GetBrush(CacheSlot.Peach); }
        }

        [NotNull]
        public static SolidColorBrush VibrantRedBrush
        {
            get { return GetBrush(CacheSlot.VibrantRed); }
        }

        [NotNull]
        public static SolidColorBrush RoseBrush
        {
            get { return GetBrush(CacheSlot.Rose); }
        }

        [NotNull]
        public static SolidColorBrush NavyBlueBrush
        {
            get { return GetBrush(CacheSlot.NavyBlue); }
        }

        [NotNull]
        public static SolidColorBrush VibrantGreenBrush
        {
            get { return GetBrush(CacheSlot.VibrantGreen); }
        }

        [NotNull]
        public static SolidColorBrush SkyBlueBrush
        {
            get { return GetBrush(CacheSlot.SkyBlue); }
        }

        [NotNull]
        public static SolidColorBrush AquaBrush
        {
            get { return GetBrush(CacheSlot.Aqua); }
        }

        [NotNull]
        public static SolidColorBrush VibrantBlueBrush
        {
            get { return GetBrush(CacheSlot.VibrantBlue); }
        }

        [NotNull]
        public static SolidColorBrush VibrantLavenderBrush
        {
            get { return GetBrush(CacheSlot.VibrantLavender); }
        }

        [NotNull]
        public static SolidColorBrush RedBrush
        {
            get { return GetBrush(CacheSlot.Red); }
        }

        [NotNull]
        public static SolidColorBrush LightPurpleBrush
        {
            get { return GetBrush(CacheSlot.LightPurple); }
        }

        [NotNull]
        public static SolidColorBrush DarkBlueBrush
        {
            get { return GetBrush(CacheSlot.DarkBlue); }
        }

        /// <summary>
        /// Colour getters return a Color struct, so each caller gets its own copy of the cached
        /// value; changing that copy affects neither the cache nor the brush built from it.
        /// </summary>
        public static Color Blue
        {
            get { return GetColor(CacheSlot.Blue); }
        }

        public static Color PaleGray
        {
            get { return GetColor(CacheSlot.PaleGray); }
        }

        public static Color LightGray
        {
            get { return GetColor(CacheSlot.LightGray); }
        }

        public static Color DarkGray
        {
            get { return GetColor(CacheSlot.DarkGray); }
        }

        public static Color Yellow
        {
            get { return GetColor(CacheSlot.Yellow); }
        }

        public static Color Mustard
        {
            get { return GetColor(CacheSlot.Mustard); }
        }

        public static Color VibrantOrange
        {
            get { return GetColor(CacheSlot.VibrantOrange); }
        }

        public static Color Orange
        {
            get { return GetColor(CacheSlot.Orange); }
        }

        public static Color Maroon
        {
            get { return GetColor(CacheSlot.Maroon); }
        }

        public static Color Berry
        {
            get { return GetColor(CacheSlot.Berry); }
        }

        public static Color VibrantViolet
        {
            get { return GetColor(CacheSlot.VibrantViolet); }
        }

        public static Color DarkPurple
        {
            get { return GetColor(CacheSlot.DarkPurple); }
        }

        public static Color LightBlue
        {
            get { return GetColor(CacheSlot.LightBlue); }
        }

        public static Color LimeGreen
        {
            get { return GetColor(CacheSlot.LimeGreen); }
        }

        public static Color VibrantOlive
        {
            get { return GetColor(CacheSlot.VibrantOlive); }
        }

        public static Color Brown
        {
            get { return GetColor(CacheSlot.Brown); }
        }

        public static Color Peach
        {
            get { return GetColor(CacheSlot.Peach); }
        }

        public static Color VibrantRed
        {
            get { return GetColor(CacheSlot.VibrantRed); }
        }

        public static Color Rose
        {
            get { return GetColor(CacheSlot.Rose); }
        }

        public static Color NavyBlue
        {
            get { return GetColor(CacheSlot.NavyBlue); }
        }

        public static Color VibrantGreen
        {
            get { return GetColor(CacheSlot.VibrantGreen); }
        }

        public static Color SkyBlue
        {
            get { return GetColor(CacheSlot.SkyBlue); }
        }

        public static Color Aqua
        {
            get { return GetColor(CacheSlot.Aqua); }
        }

        public static Color VibrantBlue
        {
            get { return GetColor(CacheSlot.VibrantBlue); }
        }

        public static Color VibrantLavender
        {
            get { return GetColor(CacheSlot.VibrantLavender); }
        }

        public static Color Red
        {
            get { return GetColor(CacheSlot.Red); }
        }

        public static Color LightPurple
        {
            get { return GetColor(CacheSlot.LightPurple); }
        }

        public static Color DarkBlue
        {
            get { return GetColor(CacheSlot.DarkBlue); }
        }

        /// <summary>
        /// Each member's numeric value is its position in _ArgbValues and its index into the three
        /// cache arrays, so members must stay in table order and a new colour needs a table entry
        /// at the matching position.
        /// </summary>
        [Obfuscation(Feature = "renaming", Exclude = true)]
        private enum CacheSlot : uint
        {
            Blue = 0,
            PaleGray,
            LightGray,
            DarkGray,
            Yellow,
            Mustard,
            VibrantOrange,
            Orange,
            Maroon,
            Berry,
            VibrantViolet,
            DarkPurple,
            LightBlue,
            LimeGreen,
            VibrantOlive,
            Brown,
            Peach,
            VibrantRed,
            Rose,
            NavyBlue,
            VibrantGreen,
            SkyBlue,
            Aqua,
            VibrantBlue,
            VibrantLavender,
            Red,
            LightPurple,
            DarkBlue,

            /// <summary>
            /// NumSlots follows the last colour, so its value, 28, is the number of colours and
            /// sizes the cache arrays; it is never a colour itself.
            /// </summary>
            NumSlots
        }
        /// <summary>
        /// Exposes the same array instance the colours are unpacked from; entry i belongs to the
        /// slot whose value is i, which is what GetIndexForColorName returns.
        /// </summary>
        internal static uint[] ArgbValues
        {
            get { return _ArgbValues; }
        }

        /// <summary>
        /// Returns the slot number for an exact, case-sensitive slot name, so "Yellow" gives 4. Any
        /// failure, including a null name, an unknown or wrong-case name, a number or "NumSlots",
        /// ends as an ArgumentException whose message holds the name and the reason.
        /// </summary>
        internal static int GetIndexForColorName(string name)
        {
            CacheSlot nDx;

            // Enum.Parse also accepts numeric strings, such as "3", and comma-separated lists, so
            // only a defined slot name other than NumSlots is taken as a colour.
            try
            {
                // This is not locale insensative, but we don't care as we 
                // just want to check if the name is in the list.
                nDx = (CacheSlot)Enum.Parse(typeof(CacheSlot), name);
                // Parse turns "4" into Yellow, but IsDefined tests the text itself, which is no
                // member name, so the check fails; the exception thrown here is caught just below
                // and wrapped like any other.
                if (nDx == CacheSlot.NumSlots || !Enum.IsDefined(typeof(CacheSlot), name))
                    throw new ArgumentException("Not a colour slot name.");
            }
            catch (Exception e)
            {
                // The caught exception is not kept as InnerException; only its message is appended
                // after the name, so "Pink" gives "Invalid enum field name: Pink -- " followed by
                // Parse's own text.
                throw new ArgumentException("Invalid enum field name: " + name + " -- " + e.Message);
            }

            return (int)nDx;
        }


        [NotNull]
        private static SolidColorBrush GetBrush(CacheSlot slot)
        {
            ValidateSlotParameter(slot);

            // The lock makes the null check and the store one step, so two threads asking for the
            // same brush for the first time still share a single instance.
            lock (_syncLock)
            {
                var nDx = (int)slot;
                // A null entry means the brush is not built yet. CreateBrush takes the same lock
                // again inside GetColor, which works because a C# lock can be re-entered by the
                // thread that holds it.
                if (_brushCache[nDx] == null)
                    _brushCache[nDx] = CreateBrush(slot);
                return _brushCache[nDx];
            }
        }

        /// <summary>
        /// Builds the brush from the cached colour rather than unpacking the packed word again, so
        /// a slot's brush and colour always agree.
        /// </summary>
        private static SolidColorBrush CreateBrush(CacheSlot slot)
        {
            ValidateSlotParameter(slot);

            // use the color getter to get it if it is available;
            var brush = new SolidColorBrush(GetColor(slot));

            // Freezing makes the shared cached brush read-only; without it, a caller setting Color
            // on it would change the brush for every other user.
            brush.Freeze();
            return brush;
        }

        private static Color GetColor(CacheSlot slot)
        {
            ValidateSlotParameter(slot);

            lock (_syncLock)
            {
                var nDx = (int)slot;
                // The colour is unpacked on the first read only; the flag marks the slot as cached.
                if (!_colorInitialized[nDx])
                {
                    // A separate flag is needed because Color is a struct: an unfilled entry is
                    // default(Color), all zero bytes, which is also a valid colour and cannot mark
                    // an empty slot.
                    _colorCache[nDx] = CreateColor(slot);
                    _colorInitialized[nDx] = true;
                }
                return _colorCache[nDx];
            }
        }

        private static Color CreateColor(CacheSlot slot)
        {
            ValidateSlotParameter(slot);

            var nDx = (int)slot;
            // Each channel is one byte of the 32-bit word, alpha highest: for 0x80112233, alpha is
            // 0x80, red 0x11, green 0x22 and blue 0x33.
            var alpha = (byte)((_ArgbValues[nDx] >> 24) & 0xff);
            var red = (byte)((_ArgbValues[nDx] >> 16) & 0xff);
            var green = (byte)((_ArgbValues[nDx] >> 8) & 0xff);
            var blue = (byte)(_ArgbValues[nDx] & 0xff);
            return Color.FromArgb(alpha, red, green, blue);
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "slot")]
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="CA you are wrong!  This method is getting called.")]
        private static void ValidateSlotParameter(CacheSlot slot)
        {
            // Debug.Assert is compiled only into debug builds, so in release this check is gone
            // and the array index in the caller is the only bound check.
            Debug.Assert(slot <= CacheSlot.NumSlots);
        }

        /// <summary>
        /// Returns one packed 0xAARRGGBB word per slot in slot order; the count must equal
        /// NumSlots, because the caches are sized by NumSlots and indexed by the same slot numbers.
        /// </summary>
        private static uint[] InitializeArgbValues()
        {
            return new uint [] {
                                   0xFF0085D5,
                                   0xFFE5E5E5,
                                   0xFFB2B2B2,
                                   0xFF777777,
                                   0xFFFFD700,
                                   0xFFDB8E1E,
                                   0xFFFFBA00,
                                   0xFFF96C25,
                                   0xFF7A1C35,
                                   0xFFB3214F,
                                   0xFF890C4C,
                                   0xFF672069,
                                   0xFF8BAFE0,
                                   0xFF7EAC28,
                                   0xFF917700,
                                   0xFF9E5316,
                                   0xFFF2946B,
                                   0xFFB21811,
                                   0xFFD06B87,
                                   0xFF003972,
                                   0xFF2B7A5C,
                                   0xFF9CDBD8,
                                   0xFF19B3B3,
                                   0xFF7A95D2,
                                   0xFF3B2F63,
                                   0xFFE12B33,
                                   0xFFB16DCD,
                                   0xFF335067,
                               };
        }

        /// <summary>
        /// Static field initializers run before any member of the class is first used, so the table
        /// and caches exist by the first property read.
        /// </summary>
        private static readonly uint[] _ArgbValues = InitializeArgbValues();
        /// <summary>
        /// Each cache has one entry per slot and starts empty: null brushes, all-zero colours and
        /// false flags, filled lazily by GetBrush and GetColor.
        /// </summary>
        private static readonly SolidColorBrush[] _brushCache = new SolidColorBrush[(int)CacheSlot.NumSlots];
        private static readonly Color[] _colorCache = new Color[(int)CacheSlot.NumSlots];
        private static readonly BitArray _colorInitialized = new BitArray((int)CacheSlot.NumSlots);
        /// <summary>
        /// One lock object guards the brush cache, the colour cache and the flag bits together, so
        /// all three stay consistent for a slot.
        /// </summary>
        private static object _syncLock = new object();
    }
}
