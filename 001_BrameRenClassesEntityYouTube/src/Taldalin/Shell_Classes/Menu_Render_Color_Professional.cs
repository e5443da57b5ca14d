/*
 * Themes WinForms menus and tool strips using hex colour strings from Application_Color. The
 * renderer gives a Menu_Render_Color table to its professional base class, so highlights,
 * drop-down background, image margin and item border come from the overridden properties. Each
 * property parses its string with ColorTranslator.FromHtml every time it is read. Item text is
 * drawn in the dark text colour with a regular-style copy of the item's font.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using BrameRen.Classes;

namespace Taldalin.Shell_Classes
{
   public class Menu_Render_Color_Professional : ToolStripProfessionalRenderer
    {
        /// <summary>
        /// The colour table goes to the base constructor, so the professional renderer reads every
        /// colour it needs from Menu_Render_Color.
        /// </summary>
        public Menu_Render_Color_Professional():base(new Menu_Render_Color())
        {
            RoundedEdges = true;

        }

       protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
       {
            // This sets ForeColor on the item itself, so the item keeps the dark text colour after
            // this draw.
            e.Item.ForeColor = ColorTranslator.FromHtml(Application_Color.SelectedApplication_Color_Dark_Text);

            // This copies the family and size but drops bold, italic and underline, so a bold 9pt
            // item is drawn as regular 9pt.
            Font font = new Font(e.Item.Font, FontStyle.Regular);
            e.TextFont = font;

            // Selected and pressed items get the same regular font, so the text style does not
            // change on hover or press.
            if (e.Item.Selected)
            {
                e.TextFont = font;
            }

            if (e.Item.Pressed)
            {
                e.TextFont = font;
            }

            // The base call draws with the ForeColor and TextFont set above, so these assignments
            // must come before it; the font is released once the text is drawn.
            base.OnRenderItemText(e);
            font.Dispose();

       }



    }

    /// <summary>
    /// Only ToolStripDropDownBackground uses the dark colour; all the other overrides use the light
    /// one.
    /// </summary>
    public class Menu_Render_Color : ProfessionalColorTable
    {
        public override Color MenuItemSelected
        {
            get
            {
                return ColorTranslator.FromHtml(Application_Color.SelectedApplication_Color_Light); ;
            }
        }

        public override Color ToolStripDropDownBackground
        {
            get
            {
                return ColorTranslator.FromHtml(Application_Color.SelectedApplication_Color_Dark); ;
            }
        }


        /// <summary>
        /// Begin, middle and end all return the same colour, so the image margin is a flat band,
        /// not a gradient.
        /// </summary>
        public override Color ImageMarginGradientBegin
        {
            get
            {

                return
                ColorTranslator.FromHtml(Application_Color.SelectedApplication_Color_Light);
            }
        }

        public override Color ImageMarginGradientEnd
        {
            get
            {
                return ColorTranslator.FromHtml(Application_Color.SelectedApplication_Color_Light); ;
            }
        }

        public override Color ImageMarginGradientMiddle
        {
            get
            {
                return ColorTranslator.FromHtml(Application_Color.SelectedApplication_Color_Light); ;
            }
        }


        /// <summary>
        /// Selected and pressed gradients also use one colour, so hover and press look the same as
        /// MenuItemSelected.
        /// </summary>
        public override Color MenuItemSelectedGradientBegin
        {
            get
            {
                return ColorTranslator.FromHtml(Application_Color.SelectedApplication_Color_Light); ;
            }
        }

        public override Color MenuItemSelectedGradientEnd
        {
            get
            {
                return ColorTranslator.FromHtml(Application_Color.SelectedApplication_Color_Light); ;
            }
        }

        public override Color MenuItemPressedGradientBegin
        {
            get
            {
                return ColorTranslator.FromHtml(Application_Color.SelectedApplication_Color_Light); ;
            }
        }

        public override Color MenuItemPressedGradientMiddle
        {
            get
            {
                return ColorTranslator.FromHtml(Application_Color.SelectedApplication_Color_Light); ;
            }
        }

        public override Color MenuItemPressedGradientEnd
        {
            get
            {
                return ColorTranslator.FromHtml(Application_Color.SelectedApplication_Color_Light); ;
            }
        }

        /// <summary>
        /// The border matches the highlight fill, so no separate outline shows around a selected
        /// item.
        /// </summary>
        public override Color MenuItemBorder
        {
            get
            {
                return ColorTranslator.FromHtml(Application_Color.SelectedApplication_Color_Light); ;
            }
        }

    }
}
