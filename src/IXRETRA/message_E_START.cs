/*
 * Fixed-size yes/no dialog that asks whether to install eStart; the caller shows it and reads
 * グanswer after it closes.
 */
using System;
using System.Windows.Forms;

namespace IXRETRA
{
    /// <summary>
    /// eStartを導入するか尋ねる画面(はい/いいえ)
    /// </summary>
    public class message_E_START : Form
    {
        /// <summary>
        /// 回答(はいの場合のみTrue)
        /// </summary>
        public bool グanswer = false;

        public message_E_START()
        {
            Text = "eStart";
            ClientSize = new System.Drawing.Size(360, 130);
            // The fixed border and the removed maximize and minimize boxes keep the window at the
            // 360×130 client size that the controls are placed within.
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;

            var HSlabel = new Label();
            HSlabel.Text = "eStartをインストールしますか？";
            HSlabel.SetBounds(20, 20, 320, 40);
            Controls.Add(HSlabel);

            var HSyes = new Button();
            HSyes.Text = "はい";
            HSyes.SetBounds(80, 80, 90, 30);
            // Each button sets the answer before closing. Closing through the window's own close
            // box leaves グanswer at its initial false.
            HSyes.Click += (sender, e) => { グanswer = true; Close(); };
            Controls.Add(HSyes);

            var HSno = new Button();
            HSno.Text = "いいえ";
            HSno.SetBounds(190, 80, 90, 30);
            HSno.Click += (sender, e) => { グanswer = false; Close(); };
            Controls.Add(HSno);
        }
    }
}
