/*
 * A Panel that paints through an off-screen buffer and skips the separate background erase, so
 * redraws show at once with less flicker.
 */
using System;
using System.Windows.Forms;

namespace Reviewer
{
    /// <summary>
    /// Double Buffered Panel
    /// </summary>
    public class DoubleBufferedPanel : Panel
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// initializes new instance of panel control
        /// </summary>
        public DoubleBufferedPanel()
        {
            // These two styles work as a pair: all painting happens in the paint message and is
            // drawn to a buffer first.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
