/*
 * A dialog edits a coordinate system object. The constructor fills the text boxes, radio buttons
 * and grid check box from the passed object and keeps a snapshot of its starting state. On ok,
 * getDataItem parses every field into a fresh object, and validationCheck runs only if all fields
 * parsed. When both pass, the values are copied into the caller's object. DialogResult becomes OK
 * only if that object now differs from the snapshot.
 */
using System;
using System.Windows.Forms;

namespace MVs2
{
	// maske zur einstellung des koordinatensystems
	public class MVCosysForm : Form
	{
		// *******************************************************
		// constructor

		// konstruktor
		public MVCosysForm(object sender,MVCoordSys cs)
		{
			InitializeComponent();
			// The icon is read from an embedded resource found through this type.
			Icon = new System.Drawing.Icon(this.GetType(),"MVs2_Icon17.ico");
			csOrg = cs;
			// The snapshot is taken before any edit, so differsFrom in buttonOk_Click compares
			// against the state when the dialog opened.
			initialCS = csOrg.getCopy();
			fillData(csOrg);
		}

		// *******************************************************
		// private

		private const double MAXALLOWEDGRIDLINES = 400;

		/// <summary>
		/// csOrg is the caller's object, which ok overwrites in place; initialCS is only the
		/// comparison snapshot.
		/// </summary>
		MVCoordSys csOrg,initialCS;

		// darstellungsdaten konfigurieren
		private void fillData(MVCoordSys cp) {
			textBoxX0x.Text = MVExpression.getValueString(cp.x0[0],null);
			textBoxX0y.Text = MVExpression.getValueString(cp.x0[1],null);
			textBoxXmin.Text = MVExpression.getValueString(cp.xmin,null);
			textBoxXmax.Text = MVExpression.getValueString(cp.xmax,null);
			textBoxYmin.Text = MVExpression.getValueString(cp.ymin,null);
			textBoxYmax.Text = MVExpression.getValueString(cp.ymax,null);
			textBoxXstart.Text = MVExpression.getValueString(cp.grid_xstart,null);
			textBoxXdelta.Text = MVExpression.getValueString(cp.grid_xdelta,null);
			textBoxYstart.Text = MVExpression.getValueString(cp.grid_ystart,null);
			textBoxYdelta.Text = MVExpression.getValueString(cp.grid_ydelta,null);
			textBoxLabelx.Text = cp.labelx;
			textBoxLabely.Text = cp.labely;
			// Any style other than LOGARITHM is shown as linear.
			if (cp.xStyle==MVCoordSys.mvCSStyle.LOGARITHM) radioButtonXlog.Checked = true;
			else radioButtonXlinear.Checked = true;
			if (cp.yStyle==MVCoordSys.mvCSStyle.LOGARITHM) radioButtonYlog.Checked = true;
			else radioButtonYlinear.Checked = true;
			checkBoxGridLines.Checked = cp.grid_LinesVisible;
		}

		// maskeninhalte auslesen
		private MVCoordSys getDataItem(out string rc_Str) {
			// Parsing goes into a new object, so input that fails to parse never reaches csOrg.
			// The out arguments write straight into its fields, including both x0 elements.
			MVCoordSys cp = new MVCoordSys();
			string es = "Es konnten nicht alle Felder fehlerfrei eingelesen werden:\n\n";
			// eingaben rueckwandeln
			rc_Str = string.Empty;
			// Parsing goes on after a failure, so every bad field gets its own tab-indented line.
			// For example, failing x_min and y_delta yields two lines.
			if (!MVExpression.getDoubleFromString(textBoxX0x.Text,out cp.x0[0])) rc_Str += "\t- x0.x\r\n";
			if (!MVExpression.getDoubleFromString(textBoxX0y.Text,out cp.x0[1])) rc_Str += "\t- x0.y\r\n";
			if (!MVExpression.getDoubleFromString(textBoxXmin.Text,out cp.xmin)) rc_Str += "\t- x_min\r\n";
			if (!MVExpression.getDoubleFromString(textBoxXmax.Text,out cp.xmax)) rc_Str += "\t- x_max\r\n";
			if (!MVExpression.getDoubleFromString(textBoxYmin.Text,out cp.ymin)) rc_Str += "\t- y_min\r\n";
			if (!MVExpression.getDoubleFromString(textBoxYmax.Text,out cp.ymax)) rc_Str += "\t- y_max\r\n";
			if (!MVExpression.getDoubleFromString(textBoxXstart.Text,out cp.grid_xstart)) rc_Str += "\t- Gitter x_start\r\n";
			if (!MVExpression.getDoubleFromString(textBoxXdelta.Text,out cp.grid_xdelta)) rc_Str += "\t- Gitter x_delta\r\n";
			if (!MVExpression.getDoubleFromString(textBoxYstart.Text,out cp.grid_ystart)) rc_Str += "\t- Gitter y_start\r\n";
			if (!MVExpression.getDoubleFromString(textBoxYdelta.Text,out cp.grid_ydelta)) rc_Str += "\t- Gitter y_delta\r\n";
			cp.grid_LinesVisible = checkBoxGridLines.Checked;
			cp.xStyle = (radioButtonXlog.Checked ? MVCoordSys.mvCSStyle.LOGARITHM : MVCoordSys.mvCSStyle.LINEAR);
			cp.yStyle = (radioButtonYlog.Checked ? MVCoordSys.mvCSStyle.LOGARITHM : MVCoordSys.mvCSStyle.LINEAR);
			cp.labelx = textBoxLabelx.Text;
			cp.labely = textBoxLabely.Text;
			// fertig
			if (rc_Str.Length>0) rc_Str = es + rc_Str;
			return cp;
		}

		// ueberpruefung des datensatzes
		private bool validationCheck(MVCoordSys cp,out string rc_Str) {
			rc_Str = string.Empty;
			// oberflaechentest
			if (cp.xmin>=cp.xmax) rc_Str += "\t- x_min größer oder gleich x_max!\r\n";
			if (cp.ymin>=cp.ymax) rc_Str += "\t- y_min größer oder gleich y_max!\r\n";
			if (cp.x0[0]>cp.xmax || cp.x0[0]<cp.xmin) rc_Str += "\t- x-Ursprung (x0.x) nicht im Bereich x_min, x_max!\r\n";
			if (cp.x0[1]>cp.ymax || cp.x0[1]<cp.ymin) rc_Str += "\t- y-Ursprung (x0.y) nicht im Bereich y_min, y_max!\r\n";
			// A log scale needs a strictly positive lower bound.
			if (cp.xStyle==MVCoordSys.mvCSStyle.LOGARITHM && cp.xmin<=0) rc_Str += "\t- x-Achsen log-Skala und x_min kleiner oder gleich 0!\r\n";
			if (cp.yStyle==MVCoordSys.mvCSStyle.LOGARITHM && cp.ymin<=0) rc_Str += "\t- y-Achsen log-Skala und y_min kleiner oder gleich 0!\r\n";
			// Grid start checks apply only when delta is positive; a delta of zero or less skips
			// them.
			if (cp.xStyle==MVCoordSys.mvCSStyle.LOGARITHM && cp.grid_xstart<=0 && cp.grid_xdelta>0) rc_Str += "\t- x-Achsen log-Skala und Gitter x_start kleiner oder gleich 0!\r\n";
			if (cp.yStyle==MVCoordSys.mvCSStyle.LOGARITHM && cp.grid_ystart<=0 && cp.grid_ydelta>0) rc_Str += "\t- y-Achsen log-Skala und Gitter y_start kleiner oder gleich 0!\r\n";
			if (cp.grid_xstart>cp.xmax && cp.grid_xdelta>0) rc_Str += "\t- Gitter x_start größer als x_max!\r\n";
			if (cp.grid_ystart>cp.ymax && cp.grid_ydelta>0) rc_Str += "\t- Gitter y_start größer als y_max!\r\n";
			// anzahl der gitterlinien darf mit der grafikmaximalgroesse nicht inkompatibel sein!
			if (cp.getNrOfGrid_xLines()>MAXALLOWEDGRIDLINES) rc_Str += "\t- Anzahl der x-Gitterlinien oder x-Achsenmarkierungen größer als [" + MAXALLOWEDGRIDLINES.ToString() + "]!\r\n";
			if (cp.getNrOfGrid_yLines()>MAXALLOWEDGRIDLINES) rc_Str += "\t- Anzahl der y-Gitterlinien oder y-Achsenmarkierungen größer als [" + MAXALLOWEDGRIDLINES.ToString() + "]!\r\n";
			// fehleranzeige
			if (rc_Str.Length>0) MessageBox.Show("Bitte prüfen Sie Ihre Eingaben!\r\n\r\n" + rc_Str,"Fehler");
			return (rc_Str.Length==0);
		}

		/// <summary>
		/// DialogResult is not set here.
		/// </summary>
		private void buttonCancel_Click(object sender, EventArgs e) {
			Close();
		}

		private void buttonOk_Click(object sender, EventArgs e) {
			try { // die eingabe kann grundsaetzlich fehlerhaft sein
				// On parse errors the dialog stays open and returns before validation, so range
				// checks never run on half-parsed values.
				MVCoordSys cp = getDataItem(out string es);
				if (es.Length>0) {
					MessageBox.Show("Bitte prüfen Sie Ihre Eingaben!\r\n\r\n" + es,"Fehler");
					return;
				}
				if (validationCheck(cp,out es)) {
					cp.copyTo(csOrg);
					// If nothing changed, DialogResult stays unset and the dialog just closes,
					// which a modal caller sees as Cancel.
					if (csOrg.differsFrom(initialCS)) DialogResult = DialogResult.OK;
					Close();
				}
			}
			catch {
				// Any exception in parsing, checking or copying keeps the dialog open. The button
				// the user picks is ignored.
				MessageBox.Show("Bitte prüfen Sie Ihre Eingaben!","Fehler",MessageBoxButtons.OKCancel,MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// KeyPreview, set in InitializeComponent, delivers these keys to the form even while a
		/// text box has focus.
		/// </summary>
		private void MVCosysForm_KeyDown(object sender,KeyEventArgs e) {
			// hilfe "funktionstaste f1"
			if (e.KeyCode==Keys.F1) Help.ShowHelp(this,"MVs2Help.chm",HelpNavigator.KeywordIndex,"Koordinatensystem");
			// abbruch "escape-taste"
			if (e.KeyCode==Keys.Escape) buttonCancel_Click(sender,null);
		}

		// *******************************************************
		// designer

		private System.ComponentModel.IContainer components = null;
		private Label labelAxis;
		private Label labelX0x;
		private TextBox textBoxX0x;
		private Label labelX0y;
		private TextBox textBoxX0y;
		private Label labelRange;
		private Label labelXmin;
		private TextBox textBoxXmin;
		private Label labelXmax;
		private TextBox textBoxXmax;
		private Label labelYmin;
		private TextBox textBoxYmin;
		private Label labelYmax;
		private TextBox textBoxYmax;
		private Label labelStyle;
		private RadioButton radioButtonXlinear;
		private RadioButton radioButtonXlog;
		private RadioButton radioButtonYlinear;
		private RadioButton radioButtonYlog;
		private Label labelGrid;
		private Label labelXstart;
		private TextBox textBoxXstart;
		private Label labelXdelta;
		private TextBox textBoxXdelta;
		private Label labelYstart;
		private TextBox textBoxYstart;
		private Label labelYdelta;
		private TextBox textBoxYdelta;
		private Button buttonCancel;
		private Button buttonOk;
		private GroupBox groupBoxYStyle;
		private GroupBox groupBoxXStyle;
		private Label labelx;
		private Label labely;
		private TextBox textBoxLabelx;
		private TextBox textBoxLabely;
		private CheckBox checkBoxGridLines;

		/// <summary>
		/// Only the designer container is disposed here; child controls are released by
		/// base.Dispose.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components!=null)) components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each axis's radio buttons sit in their own group box, so linear and log are exclusive
		/// per axis only. Equal minimum and maximum sizes fix the window size, and every text box
		/// accepts at most 16 characters.
		/// </summary>
		private void InitializeComponent() {
			this.labelAxis = new Label();
			this.labelX0x = new Label();
			this.textBoxX0x = new TextBox();
			this.labelX0y = new Label();
			this.textBoxX0y = new TextBox();
			this.labelRange = new Label();
			this.labelXmin = new Label();
			this.textBoxXmin = new TextBox();
			this.labelXmax = new Label();
			this.textBoxXmax = new TextBox();
			this.labelYmin = new Label();
			this.textBoxYmin = new TextBox();
			this.labelYmax = new Label();
			this.textBoxYmax = new TextBox();
			this.labelStyle = new Label();
			this.radioButtonXlinear = new RadioButton();
			this.radioButtonXlog = new RadioButton();
			this.radioButtonYlinear = new RadioButton();
			this.radioButtonYlog = new RadioButton();
			this.labelGrid = new Label();
			this.labelXstart = new Label();
			this.textBoxXstart = new TextBox();
			this.labelXdelta = new Label();
			this.textBoxXdelta = new TextBox();
			this.labelYstart = new Label();
			this.textBoxYstart = new TextBox();
			this.labelYdelta = new Label();
			this.textBoxYdelta = new TextBox();
			this.buttonCancel = new Button();
			this.buttonOk = new Button();
			this.groupBoxYStyle = new GroupBox();
			this.groupBoxXStyle = new GroupBox();
			this.labelx = new Label();
			this.labely = new Label();
			this.textBoxLabelx = new TextBox();
			this.textBoxLabely = new TextBox();
			this.checkBoxGridLines = new CheckBox();
			this.groupBoxYStyle.SuspendLayout();
			this.groupBoxXStyle.SuspendLayout();
			this.SuspendLayout();
			// labelAxis
			this.labelAxis.AutoSize = true;
			this.labelAxis.Location = new System.Drawing.Point(36,32);
			this.labelAxis.Name = "labelAxis";
			this.labelAxis.Size = new System.Drawing.Size(46,13);
			this.labelAxis.TabIndex = 0;
			this.labelAxis.Text = "Achsen:";
			// labelX0x
			this.labelX0x.AutoSize = true;
			this.labelX0x.Location = new System.Drawing.Point(92,32);
			this.labelX0x.Name = "labelX0x";
			this.labelX0x.Size = new System.Drawing.Size(29,13);
			this.labelX0x.TabIndex = 1;
			this.labelX0x.Text = "x0.x:";
			// textBoxX0x
			this.textBoxX0x.Location = new System.Drawing.Point(143,29);
			this.textBoxX0x.MaxLength = 16;
			this.textBoxX0x.Name = "textBoxX0x";
			this.textBoxX0x.Size = new System.Drawing.Size(64,20);
			this.textBoxX0x.TabIndex = 1;
			// labelX0y
			this.labelX0y.AutoSize = true;
			this.labelX0y.Location = new System.Drawing.Point(243,32);
			this.labelX0y.Name = "labelX0y";
			this.labelX0y.Size = new System.Drawing.Size(29,13);
			this.labelX0y.TabIndex = 3;
			this.labelX0y.Text = "x0.y:";
			// textBoxX0y
			this.textBoxX0y.Location = new System.Drawing.Point(294,29);
			this.textBoxX0y.MaxLength = 16;
			this.textBoxX0y.Name = "textBoxX0y";
			this.textBoxX0y.Size = new System.Drawing.Size(64,20);
			this.textBoxX0y.TabIndex = 10;
			// labelRange
			this.labelRange.AutoSize = true;
			this.labelRange.Location = new System.Drawing.Point(36,113);
			this.labelRange.Name = "labelRange";
			this.labelRange.Size = new System.Drawing.Size(46,13);
			this.labelRange.TabIndex = 5;
			this.labelRange.Text = "Bereich:";
			// labelXmin
			this.labelXmin.AutoSize = true;
			this.labelXmin.Location = new System.Drawing.Point(92,113);
			this.labelXmin.Name = "labelXmin";
			this.labelXmin.Size = new System.Drawing.Size(37,13);
			this.labelXmin.TabIndex = 6;
			this.labelXmin.Text = "x_min:";
			// textBoxXmin
			this.textBoxXmin.Location = new System.Drawing.Point(143,110);
			this.textBoxXmin.MaxLength = 16;
			this.textBoxXmin.Name = "textBoxXmin";
			this.textBoxXmin.Size = new System.Drawing.Size(64,20);
			this.textBoxXmin.TabIndex = 3;
			// labelXmax
			this.labelXmax.AutoSize = true;
			this.labelXmax.Location = new System.Drawing.Point(92,148);
			this.labelXmax.Name = "labelXmax";
			this.labelXmax.Size = new System.Drawing.Size(40,13);
			this.labelXmax.TabIndex = 8;
			this.labelXmax.Text = "x_max:";
			// textBoxXmax
			this.textBoxXmax.Location = new System.Drawing.Point(143,145);
			this.textBoxXmax.MaxLength = 16;
			this.textBoxXmax.Name = "textBoxXmax";
			this.textBoxXmax.Size = new System.Drawing.Size(64,20);
			this.textBoxXmax.TabIndex = 4;
			// labelYmin
			this.labelYmin.AutoSize = true;
			this.labelYmin.Location = new System.Drawing.Point(243,113);
			this.labelYmin.Name = "labelYmin";
			this.labelYmin.Size = new System.Drawing.Size(37,13);
			this.labelYmin.TabIndex = 10;
			this.labelYmin.Text = "y_min:";
			// textBoxYmin
			this.textBoxYmin.Location = new System.Drawing.Point(294,110);
			this.textBoxYmin.MaxLength = 16;
			this.textBoxYmin.Name = "textBoxYmin";
			this.textBoxYmin.Size = new System.Drawing.Size(64,20);
			this.textBoxYmin.TabIndex = 12;
			// labelYmax
			this.labelYmax.AutoSize = true;
			this.labelYmax.Location = new System.Drawing.Point(243,148);
			this.labelYmax.Name = "labelYmax";
			this.labelYmax.Size = new System.Drawing.Size(40,13);
			this.labelYmax.TabIndex = 12;
			this.labelYmax.Text = "y_max:";
			// textBoxYmax
			this.textBoxYmax.Location = new System.Drawing.Point(294,145);
			this.textBoxYmax.MaxLength = 16;
			this.textBoxYmax.Name = "textBoxYmax";
			this.textBoxYmax.Size = new System.Drawing.Size(64,20);
			this.textBoxYmax.TabIndex = 13;
			// labelStyle
			this.labelStyle.AutoSize = true;
			this.labelStyle.Location = new System.Drawing.Point(36,194);
			this.labelStyle.Name = "labelStyle";
			this.labelStyle.Size = new System.Drawing.Size(37,13);
			this.labelStyle.TabIndex = 14;
			this.labelStyle.Text = "Skala:";
			// radioButtonXlinear
			this.radioButtonXlinear.AutoSize = true;
			this.radioButtonXlinear.Checked = true;
			this.radioButtonXlinear.Location = new System.Drawing.Point(48,21);
			this.radioButtonXlinear.Name = "radioButtonXlinear";
			this.radioButtonXlinear.Size = new System.Drawing.Size(50,17);
			this.radioButtonXlinear.TabIndex = 15;
			this.radioButtonXlinear.TabStop = true;
			this.radioButtonXlinear.Text = "linear";
			this.radioButtonXlinear.UseVisualStyleBackColor = true;
			// radioButtonXlog
			this.radioButtonXlog.AutoSize = true;
			this.radioButtonXlog.Location = new System.Drawing.Point(48,44);
			this.radioButtonXlog.Name = "radioButtonXlog";
			this.radioButtonXlog.Size = new System.Drawing.Size(39,17);
			this.radioButtonXlog.TabIndex = 6;
			this.radioButtonXlog.Text = "log";
			this.radioButtonXlog.UseVisualStyleBackColor = true;
			// radioButtonYlinear
			this.radioButtonYlinear.AutoSize = true;
			this.radioButtonYlinear.Checked = true;
			this.radioButtonYlinear.Location = new System.Drawing.Point(48,21);
			this.radioButtonYlinear.Name = "radioButtonYlinear";
			this.radioButtonYlinear.Size = new System.Drawing.Size(50,17);
			this.radioButtonYlinear.TabIndex = 14;
			this.radioButtonYlinear.TabStop = true;
			this.radioButtonYlinear.Text = "linear";
			this.radioButtonYlinear.UseVisualStyleBackColor = true;
			// radioButtonYlog
			this.radioButtonYlog.AutoSize = true;
			this.radioButtonYlog.Location = new System.Drawing.Point(48,44);
			this.radioButtonYlog.Name = "radioButtonYlog";
			this.radioButtonYlog.Size = new System.Drawing.Size(39,17);
			this.radioButtonYlog.TabIndex = 15;
			this.radioButtonYlog.Text = "log";
			this.radioButtonYlog.UseVisualStyleBackColor = true;
			// labelGrid
			this.labelGrid.AutoSize = true;
			this.labelGrid.Location = new System.Drawing.Point(36,260);
			this.labelGrid.Name = "labelGrid";
			this.labelGrid.Size = new System.Drawing.Size(35,13);
			this.labelGrid.TabIndex = 19;
			this.labelGrid.Text = "Gitter:";
			// labelXstart
			this.labelXstart.AutoSize = true;
			this.labelXstart.Location = new System.Drawing.Point(92,260);
			this.labelXstart.Name = "labelXstart";
			this.labelXstart.Size = new System.Drawing.Size(41,13);
			this.labelXstart.TabIndex = 20;
			this.labelXstart.Text = "x_start:";
			// textBoxXstart
			this.textBoxXstart.Location = new System.Drawing.Point(143,257);
			this.textBoxXstart.MaxLength = 16;
			this.textBoxXstart.Name = "textBoxXstart";
			this.textBoxXstart.Size = new System.Drawing.Size(64,20);
			this.textBoxXstart.TabIndex = 7;
			// labelXdelta
			this.labelXdelta.AutoSize = true;
			this.labelXdelta.Location = new System.Drawing.Point(92,295);
			this.labelXdelta.Name = "labelXdelta";
			this.labelXdelta.Size = new System.Drawing.Size(33,13);
			this.labelXdelta.TabIndex = 22;
			this.labelXdelta.Text = "delta:";
			// textBoxXdelta
			this.textBoxXdelta.Location = new System.Drawing.Point(143,292);
			this.textBoxXdelta.MaxLength = 16;
			this.textBoxXdelta.Name = "textBoxXdelta";
			this.textBoxXdelta.Size = new System.Drawing.Size(64,20);
			this.textBoxXdelta.TabIndex = 9;
			// labelYstart
			this.labelYstart.AutoSize = true;
			this.labelYstart.Location = new System.Drawing.Point(243,260);
			this.labelYstart.Name = "labelYstart";
			this.labelYstart.Size = new System.Drawing.Size(41,13);
			this.labelYstart.TabIndex = 24;
			this.labelYstart.Text = "y_start:";
			// textBoxYstart
			this.textBoxYstart.Location = new System.Drawing.Point(294,257);
			this.textBoxYstart.MaxLength = 16;
			this.textBoxYstart.Name = "textBoxYstart";
			this.textBoxYstart.Size = new System.Drawing.Size(64,20);
			this.textBoxYstart.TabIndex = 16;
			// labelYdelta
			this.labelYdelta.AutoSize = true;
			this.labelYdelta.Location = new System.Drawing.Point(243,295);
			this.labelYdelta.Name = "labelYdelta";
			this.labelYdelta.Size = new System.Drawing.Size(33,13);
			this.labelYdelta.TabIndex = 26;
			this.labelYdelta.Text = "delta:";
			// textBoxYdelta
			this.textBoxYdelta.Location = new System.Drawing.Point(294,292);
			this.textBoxYdelta.MaxLength = 16;
			this.textBoxYdelta.Name = "textBoxYdelta";
			this.textBoxYdelta.Size = new System.Drawing.Size(64,20);
			this.textBoxYdelta.TabIndex = 17;
			// buttonCancel
			this.buttonCancel.Location = new System.Drawing.Point(61,345);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(130,23);
			this.buttonCancel.TabIndex = 18;
			this.buttonCancel.Text = "abbrechen";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
			// buttonOk
			this.buttonOk.Location = new System.Drawing.Point(246,345);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(130,23);
			this.buttonOk.TabIndex = 19;
			this.buttonOk.Text = "ok";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
			// groupBoxYStyle
			this.groupBoxYStyle.Controls.Add(this.radioButtonYlinear);
			this.groupBoxYStyle.Controls.Add(this.radioButtonYlog);
			this.groupBoxYStyle.Location = new System.Drawing.Point(246,171);
			this.groupBoxYStyle.Name = "groupBoxYStyle";
			this.groupBoxYStyle.Size = new System.Drawing.Size(112,80);
			this.groupBoxYStyle.TabIndex = 16;
			this.groupBoxYStyle.TabStop = false;
			// groupBoxXStyle
			this.groupBoxXStyle.Controls.Add(this.radioButtonXlog);
			this.groupBoxXStyle.Controls.Add(this.radioButtonXlinear);
			this.groupBoxXStyle.Location = new System.Drawing.Point(95,171);
			this.groupBoxXStyle.Name = "groupBoxXStyle";
			this.groupBoxXStyle.Size = new System.Drawing.Size(112,80);
			this.groupBoxXStyle.TabIndex = 5;
			this.groupBoxXStyle.TabStop = false;
			// labelx
			this.labelx.AutoSize = true;
			this.labelx.Location = new System.Drawing.Point(92,67);
			this.labelx.Name = "labelx";
			this.labelx.Size = new System.Drawing.Size(44,13);
			this.labelx.TabIndex = 5;
			this.labelx.Text = "Label x:";
			// labely
			this.labely.AutoSize = true;
			this.labely.Location = new System.Drawing.Point(243,67);
			this.labely.Name = "labely";
			this.labely.Size = new System.Drawing.Size(44,13);
			this.labely.TabIndex = 6;
			this.labely.Text = "Label y:";
			// textBoxLabelx
			this.textBoxLabelx.Location = new System.Drawing.Point(143,64);
			this.textBoxLabelx.MaxLength = 16;
			this.textBoxLabelx.Name = "textBoxLabelx";
			this.textBoxLabelx.Size = new System.Drawing.Size(64,20);
			this.textBoxLabelx.TabIndex = 2;
			// textBoxLabely
			this.textBoxLabely.Location = new System.Drawing.Point(294,64);
			this.textBoxLabely.MaxLength = 16;
			this.textBoxLabely.Name = "textBoxLabely";
			this.textBoxLabely.Size = new System.Drawing.Size(64,20);
			this.textBoxLabely.TabIndex = 11;
			// checkBoxGridLines
			this.checkBoxGridLines.AutoSize = true;
			this.checkBoxGridLines.Checked = true;
			this.checkBoxGridLines.CheckState = CheckState.Checked;
			this.checkBoxGridLines.Location = new System.Drawing.Point(39,294);
			this.checkBoxGridLines.Name = "checkBoxGridLines";
			this.checkBoxGridLines.Size = new System.Drawing.Size(54,17);
			this.checkBoxGridLines.TabIndex = 8;
			this.checkBoxGridLines.Text = "Linien";
			this.checkBoxGridLines.UseVisualStyleBackColor = true;
			// MVCosysForm
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F,13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(435,405);
			this.Controls.Add(this.checkBoxGridLines);
			this.Controls.Add(this.textBoxLabely);
			this.Controls.Add(this.textBoxLabelx);
			this.Controls.Add(this.labely);
			this.Controls.Add(this.labelx);
			this.Controls.Add(this.groupBoxXStyle);
			this.Controls.Add(this.groupBoxYStyle);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.textBoxYdelta);
			this.Controls.Add(this.labelYdelta);
			this.Controls.Add(this.textBoxYstart);
			this.Controls.Add(this.labelYstart);
			this.Controls.Add(this.textBoxXdelta);
			this.Controls.Add(this.labelXdelta);
			this.Controls.Add(this.textBoxXstart);
			this.Controls.Add(this.labelXstart);
			this.Controls.Add(this.labelGrid);
			this.Controls.Add(this.labelStyle);
			this.Controls.Add(this.textBoxYmax);
			this.Controls.Add(this.labelYmax);
			this.Controls.Add(this.textBoxYmin);
			this.Controls.Add(this.labelYmin);
			this.Controls.Add(this.textBoxXmax);
			this.Controls.Add(this.labelXmax);
			this.Controls.Add(this.textBoxXmin);
			this.Controls.Add(this.labelXmin);
			this.Controls.Add(this.labelRange);
			this.Controls.Add(this.textBoxX0y);
			this.Controls.Add(this.labelX0y);
			this.Controls.Add(this.textBoxX0x);
			this.Controls.Add(this.labelX0x);
			this.Controls.Add(this.labelAxis);
			this.KeyPreview = true;
			this.MaximumSize = new System.Drawing.Size(451,444);
			this.MinimumSize = new System.Drawing.Size(451,444);
			this.Name = "MVCosysForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Koordinatensystem";
			this.KeyDown += new KeyEventHandler(this.MVCosysForm_KeyDown);
			this.groupBoxYStyle.ResumeLayout(false);
			this.groupBoxYStyle.PerformLayout();
			this.groupBoxXStyle.ResumeLayout(false);
			this.groupBoxXStyle.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
