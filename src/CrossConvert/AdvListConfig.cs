/*
 * Holds display settings for Resco list controls and forms as private static fields behind
 * get-only properties, so callers can read them but not change them. All values are set when the
 * type is first used. Each Font is a single shared instance, so disposing one would affect every
 * other reader. AddNewProfile reads the item font and the item and selected colours when it builds
 * its row templates. The class has no instance state, so its constructor does nothing.
 */
namespace CrossConvert
{
    using Resco.Controls;
    using System.Drawing;

    public class AdvListConfig
    {
        public AdvListConfig()
        {
        }

        /// <summary>
        /// Height in pixels; AddNewProfile sets its own 20-pixel row height and does not read this
        /// one.
        /// </summary>
        static int templateHeight = 28;
        public static int TemplateHeight
        {
            get { return templateHeight; }
        }

        static Font itemFont = new Font("Verdana", 10, FontStyle.Regular);
        public static Font ItemFont
        {
            get { return itemFont; }
        }

        static Alignment cellAllignment = Alignment.MiddleLeft;
        public static Alignment CellAllignment
        {
            get { return cellAllignment; }
        }

        /// <summary>
        /// ItemBackColor and EvenItemBackColor are both white, so rows that switch between them
        /// look alike unless another property differs.
        /// </summary>
        static Color itemBackColor = Color.White;
        public static Color ItemBackColor
        {
            get { return itemBackColor; }
        }

        static Color evenItemBackColor = Color.White;
        public static Color EvenItemBackColor
        {
            get { return evenItemBackColor; }
        }

        /// <summary>
        /// Pairs with SelectedItemForeColor to give white text on blue, which is the look of
        /// AddNewProfile's template 2.
        /// </summary>
        static Color selectedItemBackColor = Color.MediumBlue;
        public static Color SelectedItemBackColor
        {
            get { return selectedItemBackColor; }
        }

        static Color selectedItemForeColor = Color.White;
        public static Color SelectedItemForeColor
        {
            get { return selectedItemForeColor; }
        }

        /// <summary>
        /// None here; AddNewProfile does not read this and sets SingleLine on its template 0
        /// directly.
        /// </summary>
        static BorderType borderType = BorderType.None;
        public static BorderType BorderType
        {
            get { return borderType;}
        }

        static Color itemForeColor = Color.Black;
        public static Color ItemForeColor
        {
            get { return itemForeColor; }
        }

        static Color headerForeColor = Color.DarkSlateGray;
        public static Color HeaderForeColor
        {
            get { return headerForeColor; }
        }

        /// <summary>
        /// In pixels, equal to DictionaryListCellHeight.
        /// </summary>
        static int headerHeight = 20;
        public static int HeaderHeight
        {
            get { return headerHeight; }
        }

        static Alignment headerTextCellAllignment = Alignment.BottomCenter;
        public static Alignment HeaderTextCellAllignment
        {
            get { return headerTextCellAllignment; }
        }

        /// <summary>
        /// Width in pixels for an image cell.
        /// </summary>
        static int imageCellWidth = 37;
        public static int ImageCellWidth
        {
            get { return imageCellWidth; }
        }

        static Alignment doubleCellAlignment = Alignment.BottomCenter;
        public static Alignment DoubleCellAlignment
        {
            get { return doubleCellAlignment; }
        }

        static Color rightTextForeColor = Color.DarkRed;
        public static Color RightTextForeColor
        {
            get { return rightTextForeColor; }
        }

        static Font languageListsFont = new Font("Verdana", 8, FontStyle.Bold);
        public static Font LanguageListsFont
        {
            get { return languageListsFont; }
        }

        static int dictionaryListCellHeight = 20;
        public static int DictionaryListCellHeight
        {
            get { return dictionaryListCellHeight; }
        }

        static Color buttonBackColor = Color.LightSteelBlue;
        public static Color ButtonBackColor
        {
            get { return buttonBackColor; }
        }

        static Color activeButtonBackColor = Color.Azure;
        public static Color ActiveButtonBackColor
        {
            get { return activeButtonBackColor; }
        }

        static Color formBackColor = Color.White;
        public static Color FormBackColor
        {
            get { return formBackColor; }
        }

        static Color secondLanguageColor = Color.RoyalBlue;
        /// <summary>
        /// Callers must use the property name exactly as spelled here.
        /// </summary>
        public static Color SecondLangaugeColor
        {
            get { return secondLanguageColor; }
        }

        static Font backButtonFont = new Font("Verdana", 10, FontStyle.Bold);
        public static Font BackButtonFont
        {
            get { return backButtonFont; }
        }

    }
} 
