/*
 * Draws an integer cell value as a filled bar with the value centred over it. The column only
 * forwards its range to the cell template. Each new cell gets that range through Clone, and Paint
 * clamps the value, turns it into a fill fraction and draws over what the base text cell paints.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace userwebfiles
{
    /// <summary>
    /// 以进度条显示整数值的列
    /// </summary>
    public class DataGridViewProgressBarColumn : DataGridViewTextBoxColumn
    {
        public DataGridViewProgressBarColumn()
        {
            this.CellTemplate = new DataGridViewProgressBarCell();
        }

        /// <summary>
        /// 最大值
        /// </summary>
        public int Maximum
        {
            // Reads and writes the template only; cells already created keep the range their Clone
            // copied.
            get { return ((DataGridViewProgressBarCell)this.CellTemplate).Maximum; }
            set { ((DataGridViewProgressBarCell)this.CellTemplate).Maximum = value; }
        }

        /// <summary>
        /// 最小值
        /// </summary>
        public int Mimimum
        {
            get { return ((DataGridViewProgressBarCell)this.CellTemplate).Mimimum; }
            set { ((DataGridViewProgressBarCell)this.CellTemplate).Mimimum = value; }
        }
    }

    /// <summary>
    /// 进度条单元格
    /// </summary>
    public class DataGridViewProgressBarCell : DataGridViewTextBoxCell
    {
        public int Maximum = 100;
        public int Mimimum = 0;

        public override Type ValueType
        {
            get { return typeof(int); }
        }

        public override object DefaultNewRowValue
        {
            get { return 0; }
        }

        /// <summary>
        /// Copies the range onto the new cell, since new rows get their cells by cloning the
        /// column's template.
        /// </summary>
        public override object Clone()
        {
            DataGridViewProgressBarCell cell = (DataGridViewProgressBarCell)base.Clone();
            cell.Maximum = this.Maximum;
            cell.Mimimum = this.Mimimum;
            return cell;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            int intValue = 0;
            // Any non-int value, including null, is drawn as 0 and then clamped.
            if (value is int)
            {
                intValue = (int)value;
            }
            intValue = Math.Max(this.Mimimum, Math.Min(this.Maximum, intValue));
            // Example: range 20..120 and value 40 give (40-20)/100 = 0.2; a value of 150 was
            // clamped to 120 and gives 1.0. An empty range gives 0 instead of dividing by zero.
            double rate = (this.Maximum == this.Mimimum) ? 0 : (double)(intValue - this.Mimimum) / (this.Maximum - this.Mimimum);

            // Passes empty text and masks out ContentForeground, so the base paints background,
            // border and selection but no text; it runs first so it does not cover the bar.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, "", errorText, cellStyle, advancedBorderStyle,
                paintParts & ~DataGridViewPaintParts.ContentForeground);

            Rectangle borderRect = this.BorderWidths(advancedBorderStyle);
            Rectangle paintRect = new Rectangle(cellBounds.Left + borderRect.Left + 1, cellBounds.Top + borderRect.Top + 1,
                cellBounds.Width - borderRect.Right - 3, cellBounds.Height - borderRect.Bottom - 3);
            // Width is truncated: 0.2 of a 101-pixel area gives 20 pixels.
            Rectangle barRect = new Rectangle(paintRect.X, paintRect.Y, (int)(paintRect.Width * rate), paintRect.Height);
            graphics.FillRectangle(Brushes.LimeGreen, barRect);
            graphics.DrawRectangle(Pens.Gray, paintRect);

            TextRenderer.DrawText(graphics, intValue.ToString() + "%", cellStyle.Font, paintRect, cellStyle.ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
