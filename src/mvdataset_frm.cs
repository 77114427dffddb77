/*
 * Lets the user edit a list of data-series definitions (name, file, column count, x and y column,
 * visibility) against a private working copy. The constructor deep-copies each original entry with
 * getCopy and puts its name into the combo box, keeping list and combo items in the same order.
 * Selecting a name loads that entry into the fields; "setzen" reads the fields, validates them,
 * then updates the entry with that name in place or appends a new one; "löschen" removes the
 * selected entry. OK replaces the contents of the caller's list with the working entries, while
 * cancel discards them and leaves the caller's list untouched.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MVs2
{
    /////////////////////////////////////////////////////////////////////////////////////////
    //
    //    class   MVDatasetForm : Form
    //                  Klasse für den Dialog der Datenreihendefinition.
    //
    public class MVDatasetForm : Form
    {
        private List<MVDatasetDefinition> localDlgDatasetList;  //Liste aller Plot-Daten innerhalb des Dialogs
        private List<MVDatasetDefinition> pOrgDatasetList;      //pointer auf die originale Plot-Liste außerhalb des Dialogs
        /// <summary>
        /// Set by a successful add or delete and read only by the OK handler to decide whether to
        /// report DialogResult.OK.
        /// </summary>
        private bool dialogDataChanged;

        private IContainer components;
        private Label labelFile;
        private Button buttonSelect;
        private Label labelColumnNr;
        private TextBox textBoxColumns;
        private Label labelXColumn;
        private TextBox textBoxXColumn;
        private Label labelYColumn;
        private TextBox textBoxYColumn;
        private Label labelSeparator;
        private TextBox textBoxSeparator;
        private ComboBox comboBoxName;
        private Button buttonCancel;
        private Button buttonOk;
        private Button buttonAdd;
        private Button buttonDelete;
        private Label labelName;
        private TextBox textBoxFilename;
        private CheckBox checkBoxVisible;
        private OpenFileDialog openFileDialogDataset;

        public MVDatasetForm(object sender, List<MVDatasetDefinition> pODL)
        {
            InitializeComponent();

             //für vs_studio-Version:
            this.Icon = new Icon(GetType(), "MVs2_Icon17.ico");

            //Referenz auf die originale Datenreihen-Liste
            this.pOrgDatasetList = pODL;

            //lokale Datenreihen-Liste setzen
            localDlgDatasetList = new List<MVDatasetDefinition>();
            // A null list gives an empty dialog, and OK then has nowhere to write the entries.
            if (this.pOrgDatasetList != null)
            {
                foreach (MVDatasetDefinition mvDD in this.pOrgDatasetList)
                {
                    localDlgDatasetList.Add(mvDD.getCopy());
                    this.comboBoxName.Items.Add(mvDD.name);
                }
            }

            // The separator box is disabled in the designer, so the user cannot edit this text;
            // fillData overwrites it with the separator of the loaded entry.
            this.textBoxSeparator.Text = "Tab/ /;";
            if (this.comboBoxName.Items.Count > 0)
            {
                // Setting the index raises SelectedIndexChanged, which loads the first entry into
                // the fields.
                this.comboBoxName.SelectedIndex = 0;
            }

            //Datei-Dialog-Einstellungen:
            this.openFileDialogDataset.DefaultExt = "txt";
            this.openFileDialogDataset.Filter = @"MVDatenreihendatei (*.txt)|*.txt|Alle Dateien (*.*)|*.*";
            this.openFileDialogDataset.CheckFileExists = true;
            this.openFileDialogDataset.Title = "Dateiauswahl";
        }

        private void fillData(MVDatasetDefinition mvDatasetDef)
        {
            this.textBoxFilename.Text = mvDatasetDef.path;
            this.textBoxSeparator.Text = mvDatasetDef.separator;
            this.textBoxColumns.Text = mvDatasetDef.total_columns.ToString();
            this.textBoxXColumn.Text = mvDatasetDef.x_column.ToString();
            this.textBoxYColumn.Text = mvDatasetDef.y_column.ToString();
            this.checkBoxVisible.Checked = mvDatasetDef.visible;
        }

        /// <summary>
        /// Reads the fields into a new definition, collecting every field that failed to parse
        /// instead of stopping; the returned object is always filled, so callers must check rc_Str
        /// before using it.
        /// </summary>
        private MVDatasetDefinition getDataItem(out string rc_Str)
        {
            MVDatasetDefinition vds = new MVDatasetDefinition();
            double d;
            string missingFieldsErrorStr = string.Empty;
            string str = "Es konnten nicht alle Felder fehlerfrei eingelesen werden:\n\n";

            rc_Str = string.Empty;

            vds.name = MVExpression.getPreparedPlotNameString(this.comboBoxName.Text);
            vds.path = this.textBoxFilename.Text;

            if (!MVExpression.getDoubleFromString(this.textBoxColumns.Text, out d))
            {
                missingFieldsErrorStr += ("\t- gesamte Spaltenzahl\r\n");
            }
            // The cast truncates, so "3.9" becomes 3; after a failed parse d is 0 or the parsed
            // prefix ("4x" gives 4), which is why rc_Str must be checked.
            vds.total_columns = (int)d;

            if (!MVExpression.getDoubleFromString(this.textBoxXColumn.Text, out d))
            {
                missingFieldsErrorStr += ("\t- x-Spalte\r\n");
            }
            vds.x_column = (int)d;

            if (!MVExpression.getDoubleFromString(this.textBoxYColumn.Text, out d))
            {
                missingFieldsErrorStr += ("\t- y-Spalte\r\n");
            }
            vds.y_column = (int)d;

            vds.visible = this.checkBoxVisible.Checked;

            // The header is added only when at least one field failed, so an empty rc_Str means
            // all three numbers parsed.
            if (missingFieldsErrorStr.Length > 0)
            {
                missingFieldsErrorStr = str + missingFieldsErrorStr;
            }

            rc_Str = missingFieldsErrorStr;

            return vds;
        }

        /// <summary>
        /// Collects every problem into one message box and returns true only when none was found.
        /// </summary>
        private bool validationCheck(MVDatasetDefinition mvDatasetDef, out string rc_Str)
        {
            rc_Str = string.Empty;

            // The return value is ignored because any message already lands in rc_Str, which
            // decides the result.
            MVExpression.isValidPlotName(mvDatasetDef.name, ref rc_Str);

            if (mvDatasetDef.path.Length == 0)
            {
                rc_Str += "\t- Fehlender Dateiname or -pfad!\r\n";
            }
            if (mvDatasetDef.separator.Length == 0)
            {
                rc_Str += "\t- Fehlender Separator!\r\n";
            }
            if (mvDatasetDef.x_column < 1 || mvDatasetDef.y_column < 1 || mvDatasetDef.total_columns < 1)
            {
                rc_Str += "\t- Ein Spaltenwert kleiner als 1!\r\n";
            }
            // With total_columns 3 and x_column 4 this adds the x message; a column equal to the
            // total is allowed.
            if (mvDatasetDef.x_column > mvDatasetDef.total_columns)
            {
                rc_Str += "\t- x-Spaltenwert größer als Gesamtspaltenzahl!\r\n";
            }
            if (mvDatasetDef.y_column > mvDatasetDef.total_columns)
            {
                rc_Str += "\t- y-Spaltenwert größer als Gesamtspaltenzahl!\r\n";
            }

            if (rc_Str.Length > 0)
            {
                MessageBox.Show("Bitte prüfen Sie Ihre Eingaben!" + "\r\n\r\n" + rc_Str, "Fehler");
            }

            return rc_Str.Length == 0;
        }

        private void comboBoxName_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                MVDatasetDefinition targetPlotDef = null;
                // A null selection becomes an empty string, which the lookup below then compares
                // against the stored names.
                string txtStr = this.comboBoxName.SelectedItem == null ? string.Empty : this.comboBoxName.SelectedItem.ToString();

                // Finds the first working entry whose name is equal under string.Compare, which is
                // case-sensitive.
                targetPlotDef = localDlgDatasetList.Find
                    (delegate (MVDatasetDefinition x)
                    { return 0 == string.Compare(x.name, txtStr); }
                );

                if (targetPlotDef != null)
                {
                    this.fillData(targetPlotDef);
                }
                else
                {
                    MessageBox.Show("Ausgewählte Daten konnten nicht gefunden werden!");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unbekannter, unerwarteter Fehler aufgetreten!\n\nMessage: [" + ex.Message + "]\n", "Fehler!", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
            }
        }

        private void buttonSelect_Click(object sender, EventArgs e)
        {
            try
            {
                if (DialogResult.OK != this.openFileDialogDataset.ShowDialog())
                {
                    return;
                }

                this.textBoxFilename.Text = this.openFileDialogDataset.FileName;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unbekannter, unerwarteter Fehler aufgetreten!\n\nMessage: [" + ex.Message + "]\n", "Fehler!", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.comboBoxName.SelectedItem == null)
                {
                    return;
                }

                // This probe carries only the name; List.Remove uses MVDatasetDefinition's Equals,
                // so removal succeeds only if that equality treats the probe as equal to a stored
                // entry.
                MVDatasetDefinition dataset = new MVDatasetDefinition();
                dataset.name = this.comboBoxName.SelectedItem.ToString();

                if (!this.localDlgDatasetList.Remove(dataset))
                {
                    MessageBox.Show("Daten zum Löschen konnten nicht gefunden werden!");
                    return;
                }

                // The combo item is removed only after the list removal succeeded, keeping both in
                // step.
                this.comboBoxName.Items.Remove(this.comboBoxName.SelectedItem);

                dialogDataChanged = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unbekannter, unerwarteter Fehler aufgetreten!\n\nMessage: [" + ex.Message + "]\n", "Fehler!", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
            }
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            MVDatasetDefinition mvNewDataset;
            MVDatasetDefinition targetDataset = null;

            try
            {
                string errStr;
                mvNewDataset = getDataItem(out errStr);

                // Parse errors abort here, before validationCheck, so only one of the two message
                // boxes appears.
                if (errStr.Length > 0)
                {
                    MessageBox.Show("Bitte prüfen Sie Ihre Eingaben! Daten konnten nicht gelesen werden!" + "\r\n\r\n" + errStr, "Fehler");
                    return;
                }

                if (this.validationCheck(mvNewDataset, out errStr))
                {
                    //kontrollieren, ob das Item bereits existiert
                    targetDataset = localDlgDatasetList.Find
                        ( delegate (MVDatasetDefinition x)
                        { return 0 == string.Compare(x.name, mvNewDataset.name); }
                    );

                    if ( targetDataset != null)
                    {
                        //betroffene Daten überschreiben
                        targetDataset.mvPen.copyTo(mvNewDataset.mvPen);
                        // The existing entry's pen and legend are first copied into the new
                        // object, so the copyTo below writes back the entry's own styling rather
                        // than that of a freshly built definition.
                        targetDataset.mvLegend.copyTo(mvNewDataset.mvLegend);
                        // Updating in place keeps the combo box item and the list position
                        // unchanged.
                        mvNewDataset.copyTo(targetDataset);
                    }
                    else
                    {
                        //neues Datum speichern
                        localDlgDatasetList.Add(mvNewDataset);
                        // New entries are appended to both list and combo box, keeping the same
                        // order.
                        this.comboBoxName.Items.Add(mvNewDataset.name);
                    }

                    // Reached only when validation passed; rejected input does not mark the dialog
                    // as changed.
                    dialogDataChanged = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Bitte prüfen Sie Ihre Eingaben! Daten konnten nicht gelesen werden!\r\n" + "Message: [" + ex.Message + "]", "Fehler", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The working list holds copies, so discarding it leaves the caller's entries
                // unchanged; DialogResult is not set here.
                localDlgDatasetList.Clear();
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unbekannter, unerwarteter Fehler aufgetreten!\n\nMessage: [" + ex.Message + "]\n", "Fehler!", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            try
            {
                //Schritt 1: Daten zurücksetzen
                this.pOrgDatasetList?.Clear();

                //Schritt 2: Daten aus Dialog-Liste in die Original-Liste übernehmen
                foreach (MVDatasetDefinition mvDD in this.localDlgDatasetList)
                {
                    // The working objects themselves are handed over, not further copies, so the
                    // caller's list now owns them.
                    this.pOrgDatasetList?.Add(mvDD);
                }

                // This only drops the dialog's references; the entries stay in the caller's list.
                localDlgDatasetList.Clear();

                // Without an add or delete the dialog closes without reporting OK, even though the
                // caller's list was still rebuilt.
                if (dialogDataChanged)
                {
                    DialogResult = DialogResult.OK;
                }

                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unbekannter, unerwarteter Fehler aufgetreten!\n\nMessage: [" + ex.Message + "]\n", "Fehler!", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// KeyPreview, set in InitializeComponent, lets the form see these keys before the focused
        /// control does.
        /// </summary>
        private void MVDatasetForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                Help.ShowHelp(this, "MVs2Help.chm", HelpNavigator.KeywordIndex, "Datenreihen");
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // The cancel handler does not use its EventArgs, so passing null is harmless.
                buttonCancel_Click(sender, null);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The three column boxes take at most three characters (e.g. "999" or "-99"), the
        /// separator box starts disabled, and equal minimum and maximum sizes fix the window size.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelFile = new Label();
            this.buttonSelect = new Button();
            this.labelColumnNr = new Label();
            this.textBoxColumns = new TextBox();
            this.labelXColumn = new Label();
            this.textBoxXColumn = new TextBox();
            this.labelYColumn = new Label();
            this.textBoxYColumn = new TextBox();
            this.labelSeparator = new Label();
            this.textBoxSeparator = new TextBox();
            this.comboBoxName = new ComboBox();
            this.buttonCancel = new Button();
            this.buttonOk = new Button();
            this.buttonAdd = new Button();
            this.buttonDelete = new Button();
            this.labelName = new Label();
            this.textBoxFilename = new TextBox();
            this.checkBoxVisible = new CheckBox();
            this.openFileDialogDataset = new OpenFileDialog();
            this.SuspendLayout();
            //
            // labelFile
            //
            this.labelFile.AutoSize = true;
            this.labelFile.Location = new Point(44, 115);
            this.labelFile.Name = "labelFile";
            this.labelFile.Size = new Size(35, 13);
            this.labelFile.TabIndex = 0;
            this.labelFile.Text = "Datei:";
            //
            // buttonSelect
            //
            this.buttonSelect.Location = new Point(332, 110);
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.Size = new Size(75, 23);
            this.buttonSelect.TabIndex = 2;
            this.buttonSelect.Text = "Auswahl";
            this.buttonSelect.UseVisualStyleBackColor = true;
            this.buttonSelect.Click += new EventHandler(this.buttonSelect_Click);
            //
            // labelColumnNr
            //
            this.labelColumnNr.AutoSize = true;
            this.labelColumnNr.Location = new Point(44, 152);
            this.labelColumnNr.Name = "labelColumnNr";
            this.labelColumnNr.Size = new Size(108, 13);
            this.labelColumnNr.TabIndex = 3;
            this.labelColumnNr.Text = "gesamte Spaltenzahl:";
            //
            // textBoxColumns
            //
            this.textBoxColumns.Location = new Point(155, 149);
            this.textBoxColumns.MaxLength = 3;
            this.textBoxColumns.Name = "textBoxColumns";
            this.textBoxColumns.Size = new Size(57, 20);
            this.textBoxColumns.TabIndex = 3;
            //
            // labelXColumn
            //
            this.labelXColumn.AutoSize = true;
            this.labelXColumn.Location = new Point(44, 189);
            this.labelXColumn.Name = "labelXColumn";
            this.labelXColumn.Size = new Size(63, 13);
            this.labelXColumn.TabIndex = 5;
            this.labelXColumn.Text = "Spalte x( t ):";
            //
            // textBoxXColumn
            //
            this.textBoxXColumn.Location = new Point(155, 186);
            this.textBoxXColumn.MaxLength = 3;
            this.textBoxXColumn.Name = "textBoxXColumn";
            this.textBoxXColumn.Size = new Size(57, 20);
            this.textBoxXColumn.TabIndex = 4;
            //
            // labelYColumn
            //
            this.labelYColumn.AutoSize = true;
            this.labelYColumn.Location = new Point(44, 226);
            this.labelYColumn.Name = "labelYColumn";
            this.labelYColumn.Size = new Size(63, 13);
            this.labelYColumn.TabIndex = 7;
            this.labelYColumn.Text = "Spalte y( t ):";
            //
            // textBoxYColumn
            //
            this.textBoxYColumn.Location = new Point(155, 223);
            this.textBoxYColumn.MaxLength = 3;
            this.textBoxYColumn.Name = "textBoxYColumn";
            this.textBoxYColumn.Size = new Size(57, 20);
            this.textBoxYColumn.TabIndex = 5;
            //
            // labelSeparator
            //
            this.labelSeparator.AutoSize = true;
            this.labelSeparator.Location = new Point(270, 189);
            this.labelSeparator.Name = "labelSeparator";
            this.labelSeparator.Size = new Size(56, 13);
            this.labelSeparator.TabIndex = 9;
            this.labelSeparator.Text = "Separator:";
            //
            // textBoxSeparator
            //
            this.textBoxSeparator.Enabled = false;
            this.textBoxSeparator.Location = new Point(332, 186);
            this.textBoxSeparator.MaxLength = 16;
            this.textBoxSeparator.Name = "textBoxSeparator";
            this.textBoxSeparator.Size = new Size(57, 20);
            this.textBoxSeparator.TabIndex = 6;
            //
            // comboBoxName
            //
            this.comboBoxName.FormattingEnabled = true;
            this.comboBoxName.Location = new Point(126, 42);
            this.comboBoxName.MaxLength = 48;
            this.comboBoxName.Name = "comboBoxName";
            this.comboBoxName.Size = new Size(186, 21);
            this.comboBoxName.TabIndex = 1;
            this.comboBoxName.SelectedIndexChanged += new EventHandler(this.comboBoxName_SelectedIndexChanged);
            //
            // buttonCancel
            //
            this.buttonCancel.Location = new Point(47, 294);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(150, 23);
            this.buttonCancel.TabIndex = 10;
            this.buttonCancel.Text = "abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            //
            // buttonOk
            //
            this.buttonOk.Location = new Point(257, 294);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(150, 23);
            this.buttonOk.TabIndex = 11;
            this.buttonOk.Text = "ok";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            //
            // buttonAdd
            //
            this.buttonAdd.Location = new Point(332, 40);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new Size(75, 23);
            this.buttonAdd.TabIndex = 8;
            this.buttonAdd.Text = "setzen";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
            //
            // buttonDelete
            //
            this.buttonDelete.Location = new Point(332, 69);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new Size(75, 23);
            this.buttonDelete.TabIndex = 9;
            this.buttonDelete.Text = "löschen";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);
            //
            // labelName
            //
            this.labelName.AutoSize = true;
            this.labelName.Location = new Point(44, 45);
            this.labelName.Name = "labelName";
            this.labelName.Size = new Size(38, 13);
            this.labelName.TabIndex = 16;
            this.labelName.Text = "Name:";
            //
            // textBoxFilename
            //
            this.textBoxFilename.Location = new Point(126, 112);
            this.textBoxFilename.MaxLength = 1024;
            this.textBoxFilename.Name = "textBoxFilename";
            this.textBoxFilename.Size = new Size(186, 20);
            this.textBoxFilename.TabIndex = 17;
            //
            // checkBoxVisible
            //
            this.checkBoxVisible.AutoSize = true;
            this.checkBoxVisible.Checked = true;
            this.checkBoxVisible.CheckState = CheckState.Checked;
            this.checkBoxVisible.Location = new Point(333, 225);
            this.checkBoxVisible.Name = "checkBoxVisible";
            this.checkBoxVisible.Size = new Size(56, 17);
            this.checkBoxVisible.TabIndex = 7;
            this.checkBoxVisible.Text = "Visible";
            this.checkBoxVisible.UseVisualStyleBackColor = true;
            //
            // MVDatasetForm
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(455, 361);
            this.Controls.Add(this.checkBoxVisible);
            this.Controls.Add(this.textBoxFilename);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.comboBoxName);
            this.Controls.Add(this.textBoxSeparator);
            this.Controls.Add(this.labelSeparator);
            this.Controls.Add(this.textBoxYColumn);
            this.Controls.Add(this.labelYColumn);
            this.Controls.Add(this.textBoxXColumn);
            this.Controls.Add(this.labelXColumn);
            this.Controls.Add(this.textBoxColumns);
            this.Controls.Add(this.labelColumnNr);
            this.Controls.Add(this.buttonSelect);
            this.Controls.Add(this.labelFile);
            this.KeyPreview = true;
            this.MaximumSize = new Size(471, 400);
            this.MinimumSize = new Size(471, 400);
            this.Name = "MVDatasetForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Definition Datenreihen";
            this.KeyDown += new KeyEventHandler(this.MVDatasetForm_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
