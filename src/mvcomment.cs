/*
 * Stores a document's free-text note and a flag asking that the note be shown when the file is
 * opened, and lets the user edit both in a dialog. MVComment saves its two fields as tagged
 * records, each an int id followed by the value and closed by an end id, and reads them back in
 * any order. MVCommentForm gets an existing MVComment and copies its values into the controls on
 * Load. It writes edits straight back into that same object only when ok is pressed, while cancel
 * and Escape leave it untouched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace MVs2
{
    // ########################################################################
    public class MVComment
    {
        /// <summary>
        /// Field ids written before each value; their numbers belong to the saved format, so
        /// changing them makes older files fail to read.
        /// </summary>
        private enum MVCommentFid
        {
            FID_OPEN_AT_LOAD = 1,
            FID_TEXT_STRING = 2,
            FID_END = 999
        };
        public bool openCommentDialogAtLoad;
        public string commentsText;

        /// <summary>
        /// extendBy cuts merged text to this many characters.
        /// </summary>
        public const int Const_MaxCommentTextLength = 32767;

        public MVComment()
        {
            openCommentDialogAtLoad = false;
            commentsText = String.Empty;
        }

        public void Clear()
        {
            openCommentDialogAtLoad = false;
            commentsText = String.Empty;
        }

        public void writeToFile(BinaryWriter binWriter)
        {
            binWriter.Write((int)MVCommentFid.FID_OPEN_AT_LOAD); binWriter.Write(openCommentDialogAtLoad);
            // BinaryWriter stores the string with a length prefix, so ReadString can read it back
            // without a delimiter.
            binWriter.Write((int)MVCommentFid.FID_TEXT_STRING); binWriter.Write(commentsText);
            binWriter.Write((int)MVCommentFid.FID_END);
        }

        /// <summary>
        /// Reads records until the end id, and fields absent from the stream keep their current
        /// values. An unknown id returns false at once with the stream left mid-record, since the
        /// size of that value cannot be known.
        /// </summary>
        public bool readFromFile(BinaryReader binReader)
        {
            MVCommentFid fid;
            while ((fid = (MVCommentFid)binReader.ReadInt32()) != MVCommentFid.FID_END)
            {
                switch (fid)
                {
                    case MVCommentFid.FID_END:
                        break;
                    case MVCommentFid.FID_OPEN_AT_LOAD:
                        openCommentDialogAtLoad = binReader.ReadBoolean();
                        break;
                    case MVCommentFid.FID_TEXT_STRING:
                        commentsText = binReader.ReadString();
                        break;
                    default:
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Appends another comment's text on a new line and truncates the result to
        /// Const_MaxCommentTextLength characters. For example, "a" extended by "b" becomes "a",
        /// CRLF, "b". An empty incoming text changes nothing, and the incoming flag is never
        /// copied.
        /// </summary>
        public void extendBy(MVComment loadedComment)
        {
            if (loadedComment.commentsText.Length > 0)
            {
                // The separator goes only between two texts, so an empty target gets no leading
                // line break.
                if (commentsText.Length > 0)
                {
                    commentsText += "\r\n";
                }
                commentsText += loadedComment.commentsText;
                if (commentsText.Length > Const_MaxCommentTextLength)
                {
                    commentsText = commentsText.Substring(0, Const_MaxCommentTextLength);
                }
            }
        }
    }
    // ########################################################################

    // ########################################################################
    public partial class MVCommentForm : Form
    {
        private MVComment pOrgComment;
        private const int Const_maxGreekTextLength = 16;

        public MVCommentForm(object sender, MVComment pOC)
        {
            InitializeComponent();
            this.Icon = new System.Drawing.Icon(this.GetType(), "MVs2_Icon17.ico");
            // Keeps a reference rather than a copy, so ok edits the caller's object directly.
            pOrgComment = pOC;
        }

        private void MVFormComment_Load(object sender, EventArgs e)
        {
            try
            {
                checkBoxShowWhenOpen.Checked = pOrgComment.openCommentDialogAtLoad;
                textBoxComment.Text = pOrgComment.commentsText;
                // Puts the caret at the start with nothing selected.
                textBoxComment.Select(0, 0);
            }
            catch(Exception ex)
            {
                MessageBox.Show("Unbekannter, unerwarteter Fehler aufgetreten!\r\n\r\n"
                            + "Message: [ " + ex.Message + " ]\r\n",
                            "Exception!",
                            MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            }
        }

        private void buttonReset_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the text box is cleared; the stored comment changes only if ok is pressed
                // afterwards.
                textBoxComment.Clear();
            }
            catch(Exception ex)
            {
                MessageBox.Show("Unbekannter, unerwarteter Fehler aufgetreten!\r\n\r\n"
                            + "Message: [ " + ex.Message + " ]\r\n",
                            "Exception!",
                            MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch(Exception ex)
            {
                MessageBox.Show("Unbekannter, unerwarteter Fehler aufgetreten!\r\n\r\n"
                            + "Message: [ " + ex.Message + " ]\r\n",
                            "Exception!",
                            MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Tracks whether either value differs, so DialogResult becomes OK only for a real
                // change, and an ok without changes reports the same result as cancel.
                bool change = false;
                if (pOrgComment.openCommentDialogAtLoad != checkBoxShowWhenOpen.Checked)
                {
                    change = true;
                    pOrgComment.openCommentDialogAtLoad = checkBoxShowWhenOpen.Checked;
                }
                // Culture-sensitive compare via string.Compare, so a change that compares equal
                // is not detected.
                if (string.Compare(pOrgComment.commentsText, textBoxComment.Text) != 0)
                {
                    change = true;
                    pOrgComment.commentsText = textBoxComment.Text;
                }
                if (change == true) this.DialogResult = DialogResult.OK;
                Close();
            }
            catch(Exception ex)
            {
                MessageBox.Show("Unbekannter, unerwarteter Fehler aufgetreten!\r\n\r\n"
                            + "Message: [ " + ex.Message + " ]\r\n",
                            "Exception!",
                            MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            }
        }

        private void MVFormComment_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                Help.ShowHelp(this, "MVs2Help.chm", HelpNavigator.KeywordIndex, "Kommentare und Notizen");
                return;
            }
            // Enter is not handled here, so in the multiline text box it inserts a line break
            // instead of closing the dialog.
            if (e.KeyCode == Keys.Escape)
            {
                buttonCancel_Click(sender, null);
                return;
            }
        }
    }
    // ########################################################################
}
