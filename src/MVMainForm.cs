/*
 * Draws an MVModel as a chart and edits, saves and reads that model from the main window. The
 * model holds a coordinate system, constants, functions, datasets, legend settings and a comment,
 * and the window draws it onto a PictureBox docked to fill the form. Every rendering calls
 * drawingSetup first, which builds a world-to-screen matrix from the picture box size and the axis
 * ranges and stores it in the model's mvTrafo. The grid and axes, the sampled functions, the
 * dataset files and the legend then map their points through that shared transform. The same
 * drawing order renders to the screen on a click, into a metafile for the clipboard and into an
 * exported EMF file. Menu handlers open dialogs that change the model, and read or write it as a
 * binary stream of int32 record tags. The savedFlag property tracks unsaved edits and rebuilds the
 * window title each time it is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;

// Hilfe: F1; Neu: Strg-N; Oeffnen: Strg-O; Speichern: Strg-S; Export: Strg-E; Kopieren: Strg-C;

namespace MVs2
{
    /// <summary>
    /// Main window that owns the one model being edited and draws it. The Paint and Resize handlers
    /// redraw only the grid, axes and labels. A click on the picture, Open and Load redraw
    /// everything, including function curves, dataset curves and the legend.
    /// </summary>
    public class MVMainForm : Form
    {
        /// <summary>
        /// The model shown and edited. New and Open replace it with a fresh instance, while Load
        /// reads into the existing one. The definition dialogs receive this model or its lists
        /// directly.
        /// </summary>
        private MVModel mvModel;
        /// <summary>
        /// Drawing surface. It is created in the constructor but configured and added to Controls
        /// only in MVMainForm_Load. Its Width and Height feed the transform margins, marker sizes,
        /// tick lengths and the bounds test in isScreenPoint.
        /// </summary>
        private PictureBox pBoxMain;
        /// <summary>
        /// Backing field for savedFlag. Write it only through the property so the window title
        /// stays in step with it.
        /// </summary>
        private bool _savedFlag;
        private const string defaultTitle = "MVs2";
        /// <summary>
        /// Path of the file the model belongs to, or null for a new model. Save writes here
        /// directly. A null path sends Save through Save As first.
        /// </summary>
        private string fPath;

        /// <summary>
        /// Pen widths in pixels. The axis and grid widths are used by drawCoordinateSystem, and the
        /// axis width also for the legend frame.
        /// </summary>
        private const float mvAxis_LineWidth = 1f;
        private const float mvGrid_LineWidth = 1f;
        private const float mvFct_LineWidth = 1f;
        private const float mvData_LineWidth = 1f;
        /// <summary>
        /// Tick lengths as fractions of the picture box size. Y ticks are 0.005 of the width and x
        /// ticks 0.01 of the height, so a box 1000 wide and 600 high gets 5 px y ticks and 6 px x
        /// ticks.
        /// </summary>
        private const float MVLABEL_MARKS_Y_FACTOR = 0.005f;
        private const float MVLABEL_MARKS_X_FACTOR = 0.01f;
        /// <summary>
        /// A tick label whose first formatting is longer than this many characters is formatted
        /// again with the exponent pattern "0.0E00".
        /// </summary>
        private const float MVLABEL_MARKS_TEXT_MAX_LENGTH = 6f;
        /// <summary>
        /// Y tick labels are shifted left by (characters + 1) times the font height times this
        /// factor, with at least two characters counted.
        /// </summary>
        private const float MVLABEL_MARKS_TEXT_MARKS_MULTIPLIER = 0.6f;
        /// <summary>
        /// The y axis title starts this many font heights left of the axis top, and is clamped at
        /// the left edge of the box.
        /// </summary>
        private const float MVLABEL_MARKS_YLABELTEXT_MULTIPLIER = 5f;
        /// <summary>
        /// The x axis title is moved left from the axis end by its length times the font height
        /// times this factor, which treats each character as 0.6 of a font height wide.
        /// </summary>
        private const float MVLABEL_MARKS_XLABELTEXT_MULTIPLIER = 0.6f;
        /// <summary>
        /// Marker sizes scale with the box width. The cross half-arm is 0.003 of the width and the
        /// circle radius is 0.005 of the width divided by 2. At 1000 px that gives 3 px arms and a
        /// 2.5 px radius.
        /// </summary>
        private const float MVSTYLE_CROSS_FACTOR = 0.003f;
        private const float MVSTYLE_CIRCLE_FACTOR = 0.005f;
        /// <summary>
        /// Legend marker half-sizes, as a fraction of the legend line height. For an 18 px line
        /// height this gives about 3.2 px.
        /// </summary>
        private const float MVSTYLE_LEGEND_CROSS_LINE_FACTOR = 0.18f;
        private const float MVSTYLE_LEGEND_CIRCLE_LINE_FACTOR = 0.18f;
        /// <summary>
        /// Offset of the legend box from the screen corner of (xmax, ymax): 10 px inward from the
        /// right and 10 px down from the top.
        /// </summary>
        private const float MVLEGEND_MARGINOFFSET_X = 10f;
        private const float MVLEGEND_MARGINOFFSET_Y = 10f;
        private const float MVLEGEND_INNER_X_MARGIN = 7f;
        private const float MVLEGEND_INNER_Y_MARGIN = 5f;
        private const float MVLEGEND_INNER_X_DISTANCE = 5f;
        /// <summary>
        /// Fixed legend box width in pixels. Only the height grows with the number of entries.
        /// </summary>
        private const float MVLEGEND_BOX_WIDTH = 150f;
        private const float MVLEGEND_LINEPIECE_LENGTH = 20f;
        /// <summary>
        /// Legend row height is the font height times 1.3, which adds spacing between entries.
        /// </summary>
        private const float MVLEGEND_LINE_HEIGHT_MULTIPLIER = 1.3f;
        /// <summary>
        /// Number of markers drawn in a cross or circle sample inside one legend row.
        /// </summary>
        private const int MVLEGEND_NR_OF_POINTS_IN_LINEPIECE = 3;
        /// <summary>
        /// Upper limit on grid lines per axis. If an axis reports more lines than this, or none at
        /// all, neither its grid lines nor its tick marks and labels are drawn.
        /// </summary>
        public const double MVCOORDSYS_GRIDLINES_MAX_X = 400d;
        public const double MVCOORDSYS_GRIDLINES_MAX_Y = 400d;
        /// <summary>
        /// Name of the icon resource. The constructor loads it through Icon(Type, string), which
        /// looks it up among the assembly's resources relative to this type.
        /// </summary>
        public const string Const_MVs2DialogIcon = "MVs2_Icon17.ico";

        /// <summary>
        /// Designer container. Only Dispose uses it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem dateiToolStripMenuItem;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem loadToolStripMenuItem;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem definitionsToolStripMenuItem;
        private ToolStripMenuItem constantsToolStripMenuItem;
        private ToolStripMenuItem functionsToolStripMenuItem;
        private ToolStripMenuItem datasetsToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem coSystemToolStripMenuItem;
        private ToolStripMenuItem appearanceToolStripMenuItem;
        private ToolStripMenuItem infoToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem calculatorToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem exportEmfToolStripMenuItem;
        private SaveFileDialog saveFileDialog2;
        private ToolStripMenuItem legendToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem commentToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;

        /// <summary>
        /// Setting the flag rebuilds the title from scratch: "MVs2", then "*" when unsaved, then "
        /// - " and the path when one is set. For example, an unsaved model with path C:\a.mvs2
        /// shows "MVs2* - C:\a.mvs2". Because the title is refreshed only here, a change to fPath
        /// shows up only after the next assignment to savedFlag.
        /// </summary>
        private bool savedFlag
        {
            get { return this._savedFlag; }
            set
            {
                this._savedFlag = value;
                this.Text = defaultTitle;
                if (!_savedFlag) this.Text = this.Text + "*";
                if (fPath != null) this.Text = this.Text + " - " + fPath;
            }
        }

        /// <summary>
        ///  Definition der Dateikennungen ("File ID")
        /// </summary>
        public enum MVs2FileFid
        {
            /// <summary>
            /// Negative tags mark version records, positive tags mark content, and 999 ends the
            /// stream. Save writes them in this order: FILE_VERSION, CODE_VERSION, MODEL, END. Open
            /// and Load stop with an "unknown element" message on any tag their switch does not
            /// list, and FID_MVC_DRAGANDDROP_VERSION is one of those.
            /// </summary>
            FID_MVC_DRAGANDDROP_VERSION = -3,
            FID_MVS2_CODE_VERSION       = -2,
            FID_MVS2_FILE_VERSION       = -1,

            FID_MVS2_MODEL              =  1,
            FID_END                     = 999,
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public MVMainForm()
        {
            // The designer controls, including the dialogs and menuStrip1, must exist before
            // MVMainForm_Load configures them and before drawingSetup reads the menu height.
            this.InitializeComponent();
            Icon = new Icon(this.GetType(), Const_MVs2DialogIcon);
            // fPath is cleared before savedFlag is set, so the title the setter builds is plain
            // "MVs2".
            fPath = null;
            savedFlag = true;
            mvModel = new MVModel();
            // The picture box is only constructed here. Its docking, colour, event handlers and
            // its place in Controls are set in MVMainForm_Load.
            pBoxMain = new PictureBox();
        }

        #region " Ereignisse Main "

        /// <summary>
        /// Finishes setup after the designer code: attaches the picture box with its three drawing
        /// handlers and configures the three file dialogs.
        /// </summary>
        void MVMainForm_Load(object sender, EventArgs e)
        {
            savedFlag = true;

            pBoxMain.Dock = DockStyle.Fill;
            pBoxMain.BackColor = Color.White;
            // A click is the way to get a full redraw. That path adds functions, datasets and the
            // legend to what Paint draws.
            pBoxMain.Click += new EventHandler(this.pBoxMain_PaintOnClick);
            pBoxMain.Resize += new EventHandler(this.pBoxMain_PaintOnResize);
            // Paint runs on every invalidation, for example after a definition dialog closes with
            // OK or after New. It draws only the coordinate system.
            pBoxMain.Paint += new PaintEventHandler(this.pBoxMain_Paint);
            this.Controls.Add(pBoxMain);

            // openFileDialog1 is shared by Open and Load. CheckFileExists makes the dialog refuse
            // names of files that do not exist.
            openFileDialog1.DefaultExt = "mvs2";
            openFileDialog1.Filter = "MVs2Konfiguration (*.mvs2)|*.mvs2|Alle Dateien (*.*)|*.*";
            openFileDialog1.CheckFileExists = true;
            openFileDialog1.Title = "Öffnen Konfigurationsdatei";

            saveFileDialog1.DefaultExt = "mvs2";
            saveFileDialog1.Filter = "MVs2Konfiguration (*.mvs2)|*.mvs2|Alle Dateien (*.*)|*.*";
            saveFileDialog1.AddExtension = true;
            saveFileDialog1.OverwritePrompt = true;
            saveFileDialog1.ValidateNames = true;
            saveFileDialog1.Title = "Speichern Konfigurationsdatei";

            // saveFileDialog2 is used only by the EMF export. saveFileDialog1 handles model files.
            saveFileDialog2.DefaultExt = "emf";
            saveFileDialog2.Filter = "EnhancedMetaFiles (*.emf)|*.emf|Alle Dateien (*.*)|*.*";
            saveFileDialog2.AddExtension = true;
            saveFileDialog2.OverwritePrompt = true;
            saveFileDialog2.ValidateNames = true;
            saveFileDialog2.Title = "Export Enhanced Meta File";
        }

        // Zeichnen
        private void pBoxMain_Paint(object sender, PaintEventArgs e)
        {
            // Uses the Graphics supplied with the Paint event, so it is not disposed here.
            // drawingSetup must run before drawCoordinateSystem because the axes are mapped
            // through the transform it stores.
            try
            {
                Graphics g = e.Graphics;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.Clear(Color.White);
                drawingSetup(g);
                drawCoordinateSystem(g);
                g.Flush();
            }
            catch (Exception ex)
            {
                // Any exception from the transform or drawing lands here. The message box result
                // is not used, so OK and Cancel act the same.
                MessageBox.Show("Fehler beim Berechnen und Zeichnen!" + "\n\n" + "Message: [" + ex.Message + "]\n", "Fehler!",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            }
        }//pBoxMain_Paint

        /// <summary>
        /// Full redraw straight onto the control through CreateGraphics, outside the Paint cycle.
        /// The order matters: drawingSetup stores the transform the others read, and drawLegend
        /// comes last because it clears its box to white over curves already drawn. Open and Load
        /// call this directly with null event args.
        /// </summary>
        private void pBoxMain_PaintOnClick(object sender, EventArgs e)
        {
            try
            {
                using (Graphics g = pBoxMain.CreateGraphics())
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.Clear(Color.White);
                    drawingSetup(g);
                    drawCoordinateSystem(g);
                    drawFunctions(g);
                    drawDatasets(g);
                    drawLegend(g);
                    g.Flush();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Fehler beim Berechnen und Zeichnen!" + "\n\n" + "Message: [" + ex.Message + "]\n", "Fehler!",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Same content as pBoxMain_Paint, drawn at once with the new size so the margins and scale
        /// follow the resize.
        /// </summary>
        private void pBoxMain_PaintOnResize(object sender, EventArgs e)
        {
            try
            {
                using (Graphics g = pBoxMain.CreateGraphics())
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.Clear(Color.White);
                    drawingSetup(g);
                    drawCoordinateSystem(g);
                    g.Flush();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Fehler beim Berechnen und Zeichnen!" + "\n\n" + "Message: [" + ex.Message + "]\n", "Fehler!",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            }
        }//pBoxMain_PaintOnResize

        #endregion


        #region " Anzeige Ergebnis "

        /// <summary>
        /// True only for finite-looking points inside [0, Width) by [0, Height). For example, on an
        /// 800 px wide box x = 800 is rejected and x = 799.9 is accepted. NaN fails the first test,
        /// and infinities fail the range tests. The callers skip a whole marker or segment when any
        /// endpoint fails, so segments are dropped rather than clipped at the border.
        /// </summary>
        bool isScreenPoint(float[] scpt)
        {
            if (float.IsNaN(scpt[0]) || float.IsNaN(scpt[1])) return false;
            if (scpt[0] < 0 || scpt[0] >= pBoxMain.Width) return false;
            if (scpt[1] < 0 || scpt[1] >= pBoxMain.Height) return false;
            return true;
        }

        /// <summary>
        /// Einstellung der Transformationsmatrix
        /// </summary>
        /// <param name="g"></param>
        private void drawingSetup(Graphics g)
        {
            // Builds a row-major 4x4 affine matrix with the translation in column 3. Screen x =
            // tsc0 * X + (xMargin - tsc0 * x0), and screen y is flipped through -tsc1. Example:
            // box 1200x824, menu height 24, range 0..10 on both axes. Then xMargin = 100, yMargin
            // = max(103, 24) = 103, tsc0 = 1000/10 = 100, so x = 0 maps to 100 and x = 10 to 1100.
            // Also tsc1 = 618/10 = 61.8 and the y offset = 824 - 103 + 12 = 733, so y = 0 maps to
            // 733 and y = 10 to 115.
            double[,] trafo = new double[4, 4];
            double[] tsc = new double[2];
            // Horizontal margins are 1/12 of the width on each side. Vertical margins are 1/8 of
            // the height, but never less than the menu strip height.
            double xMargin = pBoxMain.Width / 12.0;
            double yMargin = Math.Max(pBoxMain.Height / 8.0, menuStrip1.Height);
            double x0lg, x1lg, y0lg, y1lg;
            // On a logarithmic axis the matrix works in log10 units, so xmin and xmax must be
            // positive. A zero or negative bound makes the logarithm non-finite, and the resulting
            // scale and offset are not usable numbers.
            if (mvModel.cs.xStyle == MVCoordSys.mvCSStyle.LOGARITHM)
            {
                x0lg = Math.Log10(mvModel.cs.xmin);
                x1lg = Math.Log10(mvModel.cs.xmax);
            }
            else
            {
                x0lg = mvModel.cs.xmin;
                x1lg = mvModel.cs.xmax;
            }
            if (mvModel.cs.yStyle == MVCoordSys.mvCSStyle.LOGARITHM)
            {
                y0lg = Math.Log10(mvModel.cs.ymin);
                y1lg = Math.Log10(mvModel.cs.ymax);
            }
            else
            {
                y0lg = mvModel.cs.ymin;
                y1lg = mvModel.cs.ymax;
            }
            // Equal minimum and maximum values divide by zero here. With doubles this gives an
            // infinite or NaN scale and does not throw.
            tsc[0] = (pBoxMain.Width - 2 * xMargin) / (x1lg - x0lg);
            tsc[1] = (pBoxMain.Height - 2 * yMargin) / (y1lg - y0lg);
            trafo[0, 0] = tsc[0]; trafo[0, 1] = 0; trafo[0, 2] = 0; trafo[0, 3] = (xMargin - tsc[0] * x0lg);
            // The added half menu height shifts the whole plot down by 12 px for a 24 px menu
            // strip.
            trafo[1, 0] = 0; trafo[1, 1] = -tsc[1]; trafo[1, 2] = 0; trafo[1, 3] = (pBoxMain.Height - yMargin + menuStrip1.Height / 2.0 + tsc[1] * y0lg);
            trafo[2, 0] = 0; trafo[2, 1] = 0; trafo[2, 2] = 1; trafo[2, 3] = 0;
            trafo[3, 0] = 0; trafo[3, 1] = 0; trafo[3, 2] = 0; trafo[3, 3] = 1;

            // The matrix, scale and axis styles live in the model's mvTrafo, and all later drawing
            // calls read them. The draw methods pass raw world values to realToScreen even on
            // logarithmic axes, so the styles stored here must match how the matrix was built
            // above.
            mvModel.mvTrafo.setTrafo(trafo);
            mvModel.mvTrafo.setScale(tsc);
            mvModel.mvTrafo.setScaleType(mvModel.cs.xStyle, mvModel.cs.yStyle);
        }//drawingSetup

        // ====================== Datenreihe auslesen und rausschreiben
        private void drawDatasets(Graphics g)
        {
            // For each visible dataset, reads its text file line by line and takes the 1-based
            // x_column and y_column of every line as a world point. The first line is treated as
            // data, not as a header. Consecutive points are drawn as markers, lines or stairs with
            // the dataset's pen.
            StreamReader fin = null;
            string line;
            string[] field;
            // Split is called without RemoveEmptyEntries, so two separators in a row produce an
            // empty field: "1  2" with two spaces gives "1", "", "2". The count argument caps the
            // number of fields: with total_columns 2, "1 2 3" splits into "1" and "2 3".
            char[] separators = { '\t', ' ', ';' };
            Pen penGraph;

            double[] worldtpt0 = new double[2];
            double[] worldtpt1 = new double[2];
            float[] screenpt0 = new float[2];
            float[] screenpt1 = new float[2];

            foreach (MVDatasetDefinition dst in mvModel.mvDatasetList)
            {
                if (dst.visible == false) continue;  // wenn nicht visible, weitersuchen

                // A missing file produces a message on every redraw, and nothing is drawn for that
                // dataset.
                if (!System.IO.File.Exists(dst.path))
                    MessageBox.Show("Fehler beim Lesen der Datenreihen-Datei [" + dst.path + "] ! - nicht gefunden!" + "\r\n" +
                                    "\r\nDeaktivieren Sie die Checkbox 'visible' - oder - wählen Sie eine korrekte Datei aus!",
                                    "Fehler", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                else
                {
                    try
                    {
                        // The continue statements inside this try block still pass through the
                        // finally below, so the reader is closed before the next dataset is
                        // handled.
                        fin = System.IO.File.OpenText(dst.path);

                        #region " Erste Zeile "
                        // An empty file gives a null first line, and the dataset draws nothing.
                        line = fin.ReadLine();
                        if (line != null)
                        {
                            field = line.Split(separators, dst.total_columns);
                            // Columns are 1-based. If the first line has fewer fields than the
                            // higher of the two columns, the whole dataset is skipped. For
                            // example, y_column 3 on a line "1;2" has only two fields.
                            if (field.Length < dst.x_column || field.Length < dst.y_column) continue;    // wenn von x_column und/oder y_column ausgewählte Spalte nicht erreichbar, nächste Datenreihe

                            #region " Übergabe der Werte für mvTrafo "
                            try
                            {
                                // The catch below has no exception type, so a failed conversion
                                // and a column index of 0 (which gives field[-1]) both end in the
                                // same message and skip this dataset.
                                worldtpt0[0] = MVExpression.getDoubleFromString(field[dst.x_column - 1]);
                                worldtpt0[1] = MVExpression.getDoubleFromString(field[dst.y_column - 1]);
                            }
                            catch
                            {
                                MessageBox.Show("Datenreihe \"" + dst.name + "\":\nFehler beim Lesen der Datei \"" + dst.path + "\"!" + "\nPrüfen Sie die Spaltenzahl!", "Fehler",
                                MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                                continue;
                            }
                            // realToScreen writes into screenpt0 in place. This point becomes the
                            // "previous" point for the first segment.
                            mvModel.mvTrafo.realToScreen(worldtpt0, screenpt0);
                            #endregion

                            #region " Objekt für Datenreihe aufbauen "
                            penGraph = new Pen(Color.FromName(dst.mvPen.color), dst.mvPen.width);
                            penGraph.DashStyle = dst.mvPen.dashStyle;
                            // Marker sizes are computed once per dataset from the current box
                            // width. At 1000 px, crosses reach 3 px each way and circles have a
                            // 2.5 px radius.
                            float factorCross = MVSTYLE_CROSS_FACTOR * pBoxMain.Width;            // Kreuze
                            float factorCircle = MVSTYLE_CIRCLE_FACTOR * pBoxMain.Width / 2.0f;   // Kreise

                            // CROSSES
                            if (dst.mvPen.curveStyle == MVPen.MVCurveStyle.MVCROSSES && isScreenPoint(screenpt0))
                            {
                                // The first point can carry only a marker. Lines and stairs need
                                // two points, so they start inside the loop.
                                g.DrawLine(penGraph, screenpt0[0] - factorCross, screenpt0[1] + factorCross, screenpt0[0] + factorCross, screenpt0[1] - factorCross);
                                g.DrawLine(penGraph, screenpt0[0] - factorCross, screenpt0[1] - factorCross, screenpt0[0] + factorCross, screenpt0[1] + factorCross);
                            }
                            // CIRCLES
                            else if (dst.mvPen.curveStyle == MVPen.MVCurveStyle.MVCIRCLES && isScreenPoint(screenpt0))
                            {
                                g.DrawEllipse(penGraph, screenpt0[0] - factorCircle, screenpt0[1] - factorCircle, 2.0f * factorCircle, 2.0f * factorCircle);
                            }
                            #endregion

                            #region " Zeichenschleife ab 2. Zeile "
                            // Each further line gives screenpt1, which is drawn against the
                            // previous point screenpt0. Afterwards both the world point and the
                            // screen point move forward, even when nothing was drawn. An
                            // off-screen point therefore removes both segments that touch it.
                            while ((line = fin.ReadLine()) != null)
                            {
                                field = line.Split(separators, dst.total_columns);
                                // Unlike the first line, a short line here ends the dataset and
                                // keeps what is already drawn. A trailing blank line splits into
                                // one empty field, so with y_column 2 it stops the loop cleanly.
                                if (field.Length < dst.x_column) break;   // wenn x_column ausgewählte Spalte nicht erreichbar, Datenreihe beenden
                                if (field.Length < dst.y_column) break;    // wenn y_column ausgewählte Spalte nicht erreichbar, Datenreihe beenden

                                #region " Übergabe der Werte für mvTrafo "
                                try
                                {
                                    worldtpt1[0] = MVExpression.getDoubleFromString(field[dst.x_column - 1]);
                                    worldtpt1[1] = MVExpression.getDoubleFromString(field[dst.y_column - 1]);
                                }
                                catch
                                {
                                    MessageBox.Show("Datenreihe \"" + dst.name + "\":\nFehler beim Lesen der Datei \"" + dst.path + "\"!" + "\nPrüfen Sie die Spaltenzahl!", "Fehler",
                                                    MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                                    // A conversion failure here stops reading this file. The pen
                                    // is still disposed after the loop.
                                    break;
                                }
                                mvModel.mvTrafo.realToScreen(worldtpt1, screenpt1);
                                #endregion

                                #region " Objekt für Datenreihe aufbauen "
                                // CROSSES
                                if (dst.mvPen.curveStyle == MVPen.MVCurveStyle.MVCROSSES && isScreenPoint(screenpt1))
                                {
                                    g.DrawLine(penGraph, screenpt1[0] - factorCross, screenpt1[1] + factorCross, screenpt1[0] + factorCross, screenpt1[1] - factorCross);
                                    g.DrawLine(penGraph, screenpt1[0] - factorCross, screenpt1[1] - factorCross, screenpt1[0] + factorCross, screenpt1[1] + factorCross);
                                }
                                // CIRCLES
                                else if (dst.mvPen.curveStyle == MVPen.MVCurveStyle.MVCIRCLES && isScreenPoint(screenpt1))
                                {
                                    g.DrawEllipse(penGraph, screenpt1[0] - factorCircle, screenpt1[1] - factorCircle, 2.0f * factorCircle, 2.0f * factorCircle);
                                }
                                //LINES
                                else if (dst.mvPen.curveStyle == MVPen.MVCurveStyle.MVLINES && isScreenPoint(screenpt0) && isScreenPoint(screenpt1))
                                {
                                    g.DrawLine(penGraph, screenpt0[0], screenpt0[1], screenpt1[0], screenpt1[1]);
                                }
                                // STAIRS
                                else if (dst.mvPen.curveStyle == MVPen.MVCurveStyle.MVSTAIRS && isScreenPoint(screenpt0) && isScreenPoint(screenpt1))
                                {
                                    // A step keeps the previous y up to the new x, then rises or
                                    // falls vertically. For example, (100,300) to (150,250) draws
                                    // (100,300)-(150,300), then (150,300)-(150,250).
                                    g.DrawLine(penGraph, screenpt0[0], screenpt0[1], screenpt1[0], screenpt0[1]);
                                    g.DrawLine(penGraph, screenpt1[0], screenpt0[1], screenpt1[0], screenpt1[1]);
                                }
                                #endregion

                                // neuer worldpt0 = worldpt1
                                worldtpt0[0] = worldtpt1[0];
                                worldtpt0[1] = worldtpt1[1];
                                //neuer screenpt0 = screenpt1
                                screenpt0[0] = screenpt1[0];
                                screenpt0[1] = screenpt1[1];
                            }
                            #endregion ordentliche verbindende Polylinie durch ganze Datenreihen-Datei
                            // One pen per dataset, disposed once the file has been read to its end
                            // or to the first bad line.
                            penGraph.Dispose();
                        }
                        #endregion
                    }
                    finally
                    {
                        // Setting the reader to null keeps the next iteration's finally from
                        // closing it a second time.
                        if (fin != null) fin.Close();
                        fin = null;
                    }
                }//if file exists
            }//for each dataset
        }//drawDatasets
        #endregion "Daten File einlesen und x und y- Datenpaare bilden, Skalierung, Verbindungslinien zeichnen."
        // ===========================================



        #region " Funktionen "
        // Funktion zeichnen:
        //  - intervall in steps Schritte einteilen
        //  - jedes i-te intervall: einen Punkt auf graph bestimmen
        //  - Punkte verbinden sich Linien --> fct_graph
        private void drawFunctions(Graphics g)
        {
            // For each visible function, evaluates steps + 1 points from xmin to xmax, maps them
            // through the shared transform and draws them with the function's pen and curve style.
            // The spacing is even on a linear x axis and geometric on a logarithmic one.
            Pen penFct;
            double[] worldtpt0 = new double[2];
            double[] worldtpt1 = new double[2];
            float[] screenpt0 = new float[2];
            float[] screenpt1 = new float[2];
            double deltat;

            // die einzelnen Funktionen:
            foreach (MVFctDefinition mvFct in mvModel.mvFctList)
            {
                if (mvFct.visible == false) continue;
                // Logarithmic sampling needs xmin > 0, so such functions are left out. drawLegend
                // applies the same test, so their legend rows disappear with them.
                if (mvModel.cs.xStyle == MVCoordSys.mvCSStyle.LOGARITHM && mvFct.xmin <= 0) continue;

                // Example: xmin 0, xmax 10, steps 100 gives deltat = 0.1. With steps 0 the loop
                // below never runs and only the first point's marker can appear.
                deltat = (mvFct.xmax - mvFct.xmin) / mvFct.steps;

                #region " MVCalculator - reset "
                // Calc is called on the MVCalculator type itself, so this reset chooses which
                // function the following Calc calls evaluate. It must run before the first Calc of
                // each function. A false result skips the function without drawing anything.
                if (!MVCalculator.resetTo(mvFct, mvModel.mvConstList)) continue;   // wenn diese Funktion fehlerhaft, weitersuchen
                #endregion

                #region " Werte (worldtpt0) an mvTrafo übergeben und umrechnen (screenpt0) "
                worldtpt0[0] = mvFct.xmin;
                // A NaN or infinite result maps to a point that fails isScreenPoint, so no marker
                // or segment is drawn for it.
                worldtpt0[1] = MVCalculator.Calc(worldtpt0[0]);
                mvModel.mvTrafo.realToScreen(worldtpt0, screenpt0);
                #endregion

                #region " Objekt für Funktion aufbauen "

                penFct = new Pen(Color.FromName(mvFct.mvPen.color), mvFct.mvPen.width);
                penFct.DashStyle = mvFct.mvPen.dashStyle;
                // Same marker sizes as for datasets, so functions and data look alike at any
                // window width.
                float factorCross = MVSTYLE_CROSS_FACTOR * pBoxMain.Width;            // Kreuze
                float factorCircle = MVSTYLE_CIRCLE_FACTOR * pBoxMain.Width / 2.0f;   // Kreise

                if (mvFct.mvPen.curveStyle == MVPen.MVCurveStyle.MVCROSSES && isScreenPoint(screenpt0))
                {
                    g.DrawLine(penFct, screenpt0[0] - factorCross, screenpt0[1] + factorCross, screenpt0[0] + factorCross, screenpt0[1] - factorCross);
                    g.DrawLine(penFct, screenpt0[0] - factorCross, screenpt0[1] - factorCross, screenpt0[0] + factorCross, screenpt0[1] + factorCross);
                }
                else if (mvFct.mvPen.curveStyle == MVPen.MVCurveStyle.MVCIRCLES && isScreenPoint(screenpt0))
                {
                    g.DrawEllipse(penFct, screenpt0[0] - factorCircle, screenpt0[1] - factorCircle, 2.0f * factorCircle, 2.0f * factorCircle);
                }
                #endregion

                #region " Zeichenschleife "
                int i;
                // Runs from i = 1 because the point at xmin was computed above. The last pass, i =
                // steps, lands on xmax up to rounding.
                for (i = 1; i <= mvFct.steps; i++)
                {
                    // Geometric spacing: with xmin 1, xmax 1000 and steps 3 the sample x values
                    // are 1 * 10^(i * 3 / 3), which is 10, 100, 1000. Linear spacing adds i *
                    // deltat to xmin instead of summing steps, so no rounding error builds up.
                    if (mvModel.cs.xStyle == MVCoordSys.mvCSStyle.LOGARITHM)
                        worldtpt1[0] = mvFct.xmin * Math.Pow(10.0, i * Math.Log10(mvFct.xmax / mvFct.xmin) / mvFct.steps);
                    else
                        worldtpt1[0] = mvFct.xmin + i * deltat;
                    worldtpt1[1] = MVCalculator.Calc(worldtpt1[0]);
                    mvModel.mvTrafo.realToScreen(worldtpt1, screenpt1);

                    #region " CROSSES "
                    if (mvFct.mvPen.curveStyle == MVPen.MVCurveStyle.MVCROSSES && isScreenPoint(screenpt1))
                    {
                        g.DrawLine(penFct, screenpt1[0] - factorCross, screenpt1[1] + factorCross, screenpt1[0] + factorCross, screenpt1[1] - factorCross);
                        g.DrawLine(penFct, screenpt1[0] - factorCross, screenpt1[1] - factorCross, screenpt1[0] + factorCross, screenpt1[1] + factorCross);
                    }
                    #endregion
                    #region " CIRCLES "
                    else if (mvFct.mvPen.curveStyle == MVPen.MVCurveStyle.MVCIRCLES && isScreenPoint(screenpt1))
                    {
                        g.DrawEllipse(penFct, screenpt1[0] - factorCircle, screenpt1[1] - factorCircle, 2.0f * factorCircle, 2.0f * factorCircle);
                    }
                    #endregion
                    #region " LINES "
                    else if (mvFct.mvPen.curveStyle == MVPen.MVCurveStyle.MVLINES && isScreenPoint(screenpt0) && isScreenPoint(screenpt1))
                    {
                        g.DrawLine(penFct, screenpt0[0], screenpt0[1], screenpt1[0], screenpt1[1]);
                    }
                    #endregion
                    #region " STAIRS "
                    else if (mvFct.mvPen.curveStyle == MVPen.MVCurveStyle.MVSTAIRS && isScreenPoint(screenpt0) && isScreenPoint(screenpt1))
                    {
                        g.DrawLine(penFct, screenpt0[0], screenpt0[1], screenpt1[0], screenpt0[1]);
                        g.DrawLine(penFct, screenpt1[0], screenpt0[1], screenpt1[0], screenpt1[1]);
                    }
                    #endregion

                    // Shift the current point into the previous slot for the next segment, whether
                    // or not anything was drawn.
                    worldtpt0[0] = worldtpt1[0];
                    worldtpt0[1] = worldtpt1[1];
                    screenpt0[0] = screenpt1[0];
                    screenpt0[1] = screenpt1[1];
                }
                #endregion
                // Exceptions from Calc or the transform leave this method and are reported by the
                // caller's catch.
                penFct.Dispose();
            }
        }// drawFunctions
        #endregion


        #region " Legende "
        /// <summary>
        /// Draws a framed box inside the top-right corner of the plot area with one row per listed
        /// function and then per listed dataset. Each row has a small sample of the pen and style,
        /// followed by the entry's legend text. The box is cleared to white over the curves, so
        /// this must run after drawFunctions and drawDatasets.
        /// </summary>
        private void drawLegend(Graphics g)
        {
            if (mvModel.mvSettings.legendVisible == false) return;

            Pen penFct;
            // These three objects are disposed by hand on each of the three exits: no entries, box
            // off-canvas, and the normal end.
            Pen penAxis = new Pen(Color.Black, mvAxis_LineWidth);
            Font legendFont = new Font("Arial", 9);
            SolidBrush textBrush = new SolidBrush(Color.Black);
            double[] worldtpt = new double[2];
            float[] screenpt0 = new float[2];
            float[] screenpt1 = new float[2];

            int lineOffset = 0;
            int nrLines = 0;
            string str;

            // Liste der aktiven Funktionen und Datenreihen aufbauen:
            float placement_offsetX = MVLEGEND_MARGINOFFSET_X;
            float placement_offsetY = MVLEGEND_MARGINOFFSET_Y;
            float innerMarginX = MVLEGEND_INNER_X_MARGIN;
            float innerMarginY = MVLEGEND_INNER_Y_MARGIN;
            float distanceX = MVLEGEND_INNER_X_DISTANCE;
            float boxWidth = MVLEGEND_BOX_WIDTH;
            float pieceLength = MVLEGEND_LINEPIECE_LENGTH;
            int number_of_points_in_piece = MVLEGEND_NR_OF_POINTS_IN_LINEPIECE;
            List<MVFctDefinition> mvFctToLegendList = new List<MVFctDefinition>();
            List<MVDatasetDefinition> mvDatasToLegendList = new List<MVDatasetDefinition>();

            // The filters match what drawFunctions draws: visible, legend active, and on a
            // logarithmic axis a positive xmin.
            foreach (MVFctDefinition mvFct in mvModel.mvFctList)
            {
                if (mvFct.visible == false || mvFct.mvLegend.active == false) continue;
                if (mvModel.cs.xStyle == MVCoordSys.mvCSStyle.LOGARITHM && mvFct.xmin <= 0) continue;
                mvFctToLegendList.Add(mvFct);
            }

            foreach (MVDatasetDefinition mvDatas in mvModel.mvDatasetList)
            {
                if (mvDatas.visible == false || mvDatas.mvLegend.active == false) continue;
                // Datasets whose file is missing are left out, matching drawDatasets, which draws
                // nothing for them.
                if (!System.IO.File.Exists(mvDatas.path)) continue;
                mvDatasToLegendList.Add(mvDatas);
            }


            // Wenn keine Funktionen und Datenreihen sind - fertig
            nrLines = mvFctToLegendList.Count + mvDatasToLegendList.Count;
            if (nrLines == 0) { penAxis.Dispose(); legendFont.Dispose(); textBrush.Dispose(); return; }

            // Example: if the font height is 14 px, lineHeight = 18.2. Three entries then give
            // boxHeight = 2 * 5 + 3 * 18.2 = 64.6 px.
            float lineHeight = legendFont.GetHeight() * MVLEGEND_LINE_HEIGHT_MULTIPLIER;
            float boxHeight = 2.0f * MVLEGEND_INNER_Y_MARGIN + nrLines * lineHeight;

            // Koordinaten der Legenden-Box: screenpt0 oben links, screenpt1 unten rechts
            worldtpt[0] = mvModel.cs.xmax;
            worldtpt[1] = mvModel.cs.ymax;
            // The anchor is the screen position of (xmax, ymax), the top-right corner of the plot
            // area.
            mvModel.mvTrafo.realToScreen(worldtpt, screenpt0);

            // Example: if the anchor maps to (1100,115), the box spans from (940,125) to (1090,
            // 125 + boxHeight). screenpt1[0] holds the right edge before screenpt0[0] moves left
            // by the box width.
            screenpt0[0] -= placement_offsetX;
            screenpt0[1] += placement_offsetY;
            screenpt1[0] = screenpt0[0];
            screenpt0[0] -= boxWidth;

            screenpt1[1] = screenpt0[1] + boxHeight;

            // Legende ausserhalb des Zeichenbereichs: weg
            if (!isScreenPoint(screenpt0) || !isScreenPoint(screenpt1)) { penAxis.Dispose(); legendFont.Dispose(); textBrush.Dispose(); return; }

            // Rahmen:
            if (mvModel.mvSettings.legendFrameDraw) g.DrawRectangle(penAxis, screenpt0[0], screenpt0[1], boxWidth, boxHeight);

            // weisser Hintergrund, derselben Groesse wie Legenden-Rahmen
            Region rold = g.Clip;
            // rold keeps the clip that was in effect before the legend. It is put back at the end
            // so later drawing on the same Graphics is not confined to the box.
            Region rclipwhole = new Region(new RectangleF(screenpt0[0] + 1, screenpt0[1] + 1, boxWidth - 2, boxHeight - 2));
            g.Clip = rclipwhole;
            // Clearing inside a clip inset by 1 px wipes only the box interior and leaves the
            // frame line intact.
            g.Clear(Color.White);

            // kleinerer Rahmen fuer Legenden-Schrift
            Region rclip = new Region(new RectangleF(screenpt0[0] + 1, screenpt0[1] + 1, boxWidth - innerMarginX, boxHeight - innerMarginY));
            // The text clip is narrower on the right and bottom by the inner margins. With a 150
            // px box, legend texts are cut off at 143 px instead of running over the frame.
            g.Clip = rclip;

            // Ausgabe der Legende, Positionen relativ zu screenpt0
            screenpt0[0] += innerMarginX;
            // From here on screenpt0[0] is the left end of the sample pieces. dx is the cross
            // half-arm and dy the circle radius; both are 0.18 of a row, about 3.3 px for an 18.2
            // px row.
            float dx = lineHeight * MVSTYLE_LEGEND_CROSS_LINE_FACTOR;
            float dy = lineHeight * MVSTYLE_LEGEND_CIRCLE_LINE_FACTOR;

            // Reihenfolge innerhalb der Legende
            mvFctToLegendList.Sort(delegate (MVFctDefinition x, MVFctDefinition y)
            { return x.mvLegend.position < y.mvLegend.position ? -1 : (x.mvLegend.position == y.mvLegend.position ? 0 : 1); });

            #region " Zeichenschleife Funktionen "

            // Ausgabe Funktion
            foreach (MVFctDefinition mvFct in mvFctToLegendList)
            {
                // The list was sorted by ascending mvLegend.position just above. List.Sort is not
                // stable, so entries with equal positions may appear in either order. Functions
                // take the first rows, and lineOffset carries on into the datasets.
                penFct = new Pen(Color.FromName(mvFct.mvPen.color), mvFct.mvPen.width);
                penFct.DashStyle = mvFct.mvPen.dashStyle;

                #region " LINES "
                // The sample line runs through the row centre at (lineOffset + 0.5) row heights.
                // The text starts at the row top, pieceLength + distanceX = 25 px to the right.
                if (mvFct.mvPen.curveStyle == MVPen.MVCurveStyle.MVLINES)
                {
                    str = mvFct.mvLegend.text;

                    g.DrawLine(penFct, screenpt0[0], screenpt0[1] + innerMarginY + (lineOffset + 0.5f) * lineHeight,
                        screenpt0[0] + pieceLength, screenpt0[1] + innerMarginY + (lineOffset + 0.5f) * lineHeight);
                    g.DrawString(str, legendFont, textBrush, screenpt0[0] + pieceLength + distanceX, screenpt0[1] + innerMarginY + lineOffset * lineHeight);
                    lineOffset++;
                    penFct.Dispose();
                    continue;
                }
                #endregion

                #region " STAIRS "
                // Stair sample split into thirds of the 20 px piece: low from 0 to 6.7 px, high
                // from 6.7 to 13.3 px, low from 13.3 to 20 px. The low level sits at 0.55 and the
                // high level at 0.35 of the row height, with two vertical risers joining them.
                if (mvFct.mvPen.curveStyle == MVPen.MVCurveStyle.MVSTAIRS)
                {
                    str = mvFct.mvLegend.text;

                    g.DrawLine(penFct, screenpt0[0], screenpt0[1] + innerMarginY + (lineOffset + 0.55f) * lineHeight,
                        screenpt0[0] + pieceLength / 3.0f, screenpt0[1] + innerMarginY + (lineOffset + 0.55f) * lineHeight);
                    g.DrawLine(penFct, screenpt0[0] + pieceLength / 3.0f, screenpt0[1] + innerMarginY + (lineOffset + 0.35f) * lineHeight,
                        screenpt0[0] + 2.0f * pieceLength / 3.0f, screenpt0[1] + innerMarginY + (lineOffset + 0.35f) * lineHeight);
                    g.DrawLine(penFct, screenpt0[0] + 2.0f * pieceLength / 3.0f, screenpt0[1] + innerMarginY + (lineOffset + 0.55f) * lineHeight,
                        screenpt0[0] + 3.0f * pieceLength / 3.0f, screenpt0[1] + innerMarginY + (lineOffset + 0.55f) * lineHeight);
                    g.DrawLine(penFct, screenpt0[0] + pieceLength / 3.0f, screenpt0[1] + innerMarginY + (lineOffset + 0.55f) * lineHeight,
                        screenpt0[0] + pieceLength / 3.0f, screenpt0[1] + innerMarginY + (lineOffset + 0.35f) * lineHeight);
                    g.DrawLine(penFct, screenpt0[0] + 2.0f * pieceLength / 3.0f, screenpt0[1] + innerMarginY + (lineOffset + 0.35f) * lineHeight,
                        screenpt0[0] + 2.0f * pieceLength / 3.0f, screenpt0[1] + innerMarginY + (lineOffset + 0.55f) * lineHeight);

                    g.DrawString(str, legendFont, textBrush, screenpt0[0] + pieceLength + distanceX, screenpt0[1] + innerMarginY + lineOffset * lineHeight);
                    lineOffset++;
                    penFct.Dispose();
                    continue;
                }
                #endregion

                // alle anderen Stile
                screenpt1[0] = screenpt0[0];
                // Markers sit on the row centre line.
                screenpt1[1] = screenpt0[1] + innerMarginY + (lineOffset + 0.5f) * lineHeight;

                // The first marker is moved right by 1.5 times its half-size so its left edge
                // stays clear of the text clip and frame. With dx 3.3 the markers land at about
                // +5, +11.6 and +18.3 px.
                if (mvFct.mvPen.curveStyle == MVPen.MVCurveStyle.MVCROSSES) screenpt1[0] += dx * 1.5f;
                if (mvFct.mvPen.curveStyle == MVPen.MVCurveStyle.MVCIRCLES) screenpt1[0] += dy * 1.5f;

                if (mvFct.mvPen.curveStyle == MVPen.MVCurveStyle.MVCROSSES && isScreenPoint(screenpt1))
                {
                    g.DrawLine(penFct, screenpt1[0] - dx, screenpt1[1] + dx, screenpt1[0] + dx, screenpt1[1] - dx);
                    g.DrawLine(penFct, screenpt1[0] - dx, screenpt1[1] - dx, screenpt1[0] + dx, screenpt1[1] + dx);
                }
                else if (mvFct.mvPen.curveStyle == MVPen.MVCurveStyle.MVCIRCLES && isScreenPoint(screenpt1))
                {
                    g.DrawEllipse(penFct, screenpt1[0] - dy, screenpt1[1] - dy, 2.0f * dy, 2.0f * dy);
                }

                // Starts at 1 because the first marker is drawn above, giving
                // MVLEGEND_NR_OF_POINTS_IN_LINEPIECE markers in all, spaced pieceLength / 3 apart.
                // A style other than the four handled here gets its text without a sample.
                for (int i = 1; i < number_of_points_in_piece; i++)
                {
                    screenpt1[0] = screenpt1[0] + pieceLength / number_of_points_in_piece;

                    if (mvFct.mvPen.curveStyle == MVPen.MVCurveStyle.MVCROSSES && isScreenPoint(screenpt1))
                    {
                        g.DrawLine(penFct, screenpt1[0] - dx, screenpt1[1] + dx, screenpt1[0] + dx, screenpt1[1] - dx);
                        g.DrawLine(penFct, screenpt1[0] - dx, screenpt1[1] - dx, screenpt1[0] + dx, screenpt1[1] + dx);
                    }
                    else if (mvFct.mvPen.curveStyle == MVPen.MVCurveStyle.MVCIRCLES && isScreenPoint(screenpt1))
                    {
                        g.DrawEllipse(penFct, screenpt1[0] - dy, screenpt1[1] - dy, 2.0f * dy, 2.0f * dy);
                    }
                }
                // Text
                str = mvFct.mvLegend.text;
                // The text position does not depend on the style, so every row's text lines up at
                // the same x.
                g.DrawString(str, legendFont, textBrush, screenpt0[0] + pieceLength + distanceX, screenpt0[1] + innerMarginY + lineOffset * lineHeight);
                lineOffset++;
                penFct.Dispose();
                continue;

            }// eigentliche Legendenausgabe Funktionen
            #endregion

            // Reihenfolge innerhalb der Legende
            mvDatasToLegendList.Sort(delegate (MVDatasetDefinition x, MVDatasetDefinition y)
            { return x.mvLegend.position < y.mvLegend.position ? -1 : (x.mvLegend.position == y.mvLegend.position ? 0 : 1); });

            #region " Zeichenschleife Datenreihen "
            // Ausgabe Datenreihen
            foreach (MVDatasetDefinition mvDatas in mvDatasToLegendList)
            {
                // Dataset rows use the same layout as function rows and continue from the
                // lineOffset the functions left off at.
                penFct = new Pen(Color.FromName(mvDatas.mvPen.color), mvDatas.mvPen.width);
                penFct.DashStyle = mvDatas.mvPen.dashStyle;

                #region " LINES "
                if (mvDatas.mvPen.curveStyle == MVPen.MVCurveStyle.MVLINES)
                {
                    str = mvDatas.mvLegend.text;

                    g.DrawLine(penFct, screenpt0[0], screenpt0[1] + innerMarginY + (lineOffset + 0.5f) * lineHeight,
                        screenpt0[0] + pieceLength, screenpt0[1] + innerMarginY + (lineOffset + 0.5f) * lineHeight);
                    g.DrawString(str, legendFont, textBrush, screenpt0[0] + pieceLength + distanceX, screenpt0[1] + innerMarginY + lineOffset * lineHeight);
                    lineOffset++;
                    penFct.Dispose();
                    continue;
                }
                #endregion

                #region " STAIRS "
                if (mvDatas.mvPen.curveStyle == MVPen.MVCurveStyle.MVSTAIRS)
                {
                    str = mvDatas.mvLegend.text;

                    g.DrawLine(penFct, screenpt0[0], screenpt0[1] + innerMarginY + (lineOffset + 0.55f) * lineHeight,
                        screenpt0[0] + pieceLength / 3.0f, screenpt0[1] + innerMarginY + (lineOffset + 0.55f) * lineHeight);
                    g.DrawLine(penFct, screenpt0[0] + pieceLength / 3.0f, screenpt0[1] + innerMarginY + (lineOffset + 0.35f) * lineHeight,
                        screenpt0[0] + 2.0f * pieceLength / 3.0f, screenpt0[1] + innerMarginY + (lineOffset + 0.35f) * lineHeight);
                    g.DrawLine(penFct, screenpt0[0] + 2.0f * pieceLength / 3.0f, screenpt0[1] + innerMarginY + (lineOffset + 0.55f) * lineHeight,
                        screenpt0[0] + 3.0f * pieceLength / 3.0f, screenpt0[1] + innerMarginY + (lineOffset + 0.55f) * lineHeight);
                    g.DrawLine(penFct, screenpt0[0] + pieceLength / 3.0f, screenpt0[1] + innerMarginY + (lineOffset + 0.55f) * lineHeight,
                        screenpt0[0] + pieceLength / 3.0f, screenpt0[1] + innerMarginY + (lineOffset + 0.35f) * lineHeight);
                    g.DrawLine(penFct, screenpt0[0] + 2.0f * pieceLength / 3.0f, screenpt0[1] + innerMarginY + (lineOffset + 0.35f) * lineHeight,
                        screenpt0[0] + 2.0f * pieceLength / 3.0f, screenpt0[1] + innerMarginY + (lineOffset + 0.55f) * lineHeight);

                    g.DrawString(str, legendFont, textBrush, screenpt0[0] + pieceLength + distanceX, screenpt0[1] + innerMarginY + lineOffset * lineHeight);
                    lineOffset++;
                    penFct.Dispose();
                    continue;
                }
                #endregion

                // alle anderen Stile
                screenpt1[0] = screenpt0[0];
                // Row centre for dataset markers, using the same offsets as for functions.
                screenpt1[1] = screenpt0[1] + innerMarginY + (lineOffset + 0.5f) * lineHeight;

                if (mvDatas.mvPen.curveStyle == MVPen.MVCurveStyle.MVCROSSES) screenpt1[0] += dx * 1.5f;
                if (mvDatas.mvPen.curveStyle == MVPen.MVCurveStyle.MVCIRCLES) screenpt1[0] += dy * 1.5f;

                if (mvDatas.mvPen.curveStyle == MVPen.MVCurveStyle.MVCROSSES && isScreenPoint(screenpt1))
                {
                    g.DrawLine(penFct, screenpt1[0] - dx, screenpt1[1] + dx, screenpt1[0] + dx, screenpt1[1] - dx);
                    g.DrawLine(penFct, screenpt1[0] - dx, screenpt1[1] - dx, screenpt1[0] + dx, screenpt1[1] + dx);
                }
                else if (mvDatas.mvPen.curveStyle == MVPen.MVCurveStyle.MVCIRCLES && isScreenPoint(screenpt1))
                {
                    g.DrawEllipse(penFct, screenpt1[0] - dy, screenpt1[1] - dy, 2.0f * dy, 2.0f * dy);
                }

                for (int i = 1; i < number_of_points_in_piece; i++)
                {
                    screenpt1[0] = screenpt1[0] + pieceLength / number_of_points_in_piece;

                    if (mvDatas.mvPen.curveStyle == MVPen.MVCurveStyle.MVCROSSES && isScreenPoint(screenpt1))
                    {
                        g.DrawLine(penFct, screenpt1[0] - dx, screenpt1[1] + dx, screenpt1[0] + dx, screenpt1[1] - dx);
                        g.DrawLine(penFct, screenpt1[0] - dx, screenpt1[1] - dx, screenpt1[0] + dx, screenpt1[1] + dx);
                    }
                    else if (mvDatas.mvPen.curveStyle == MVPen.MVCurveStyle.MVCIRCLES && isScreenPoint(screenpt1))
                    {
                        g.DrawEllipse(penFct, screenpt1[0] - dy, screenpt1[1] - dy, 2.0f * dy, 2.0f * dy);
                    }
                }
                // Text
                str = mvDatas.mvLegend.text;
                // After the last row, lineOffset equals nrLines, which filled the box height
                // computed earlier.
                g.DrawString(str, legendFont, textBrush, screenpt0[0] + pieceLength + distanceX, screenpt0[1] + innerMarginY + lineOffset * lineHeight);
                lineOffset++;
                penFct.Dispose();
                continue;
            }// eigentliche Datenreihen
            #endregion

            // The lists are local, so clearing them only empties them before they go out of scope.
            mvFctToLegendList.Clear();
            mvDatasToLegendList.Clear();

            // Restoring the clip must come before the regions are disposed, because the Graphics
            // keeps drawing with the restored clip.
            g.Clip = rold;
            rold.Dispose(); rclipwhole.Dispose(); rclip.Dispose(); penAxis.Dispose(); legendFont.Dispose(); textBrush.Dispose();
        }// drawLegend
        #endregion


        #region " Koordinatensystem "
        // Zeichnen Raster, Achsen, Beschriftung ...
        private void drawCoordinateSystem(Graphics g)
        {
            // Draws in this order: dotted grid lines, the x axis and its title, the y axis and its
            // title, then ticks and tick labels on top. Both axes run through the origin point
            // cs.x0 given in world coordinates, not along the plot border.
            Pen penAxis = new Pen(Color.Black, mvAxis_LineWidth);
            Pen penGrid = new Pen(Color.DarkGray, mvGrid_LineWidth);
            penGrid.DashStyle = DashStyle.Dot;
            Font fbeschr = new Font("Arial", 9);
            SolidBrush fbeschrBrush = new SolidBrush(Color.Black);
            double[] worldtpt0 = new double[2];
            double[] worldtpt1 = new double[2];
            float[] screenpt0 = new float[2];
            float[] screenpt1 = new float[2];
            float[] screentpt0 = new float[2];
            double worldtptkoord;

            // Daten rauslegen:
            MVCoordSys cs = mvModel.cs;

            // Gitterlinien
            double nrOfXgrids = cs.getNrOfGrid_xLines();
            // The grid is drawn only if the count reported here is above 0 and at most 400. The
            // tick sections below use the same bounds but ignore grid_LinesVisible.
            double nrOfYgrids = cs.getNrOfGrid_yLines();

            #region " X-Gridlines "
            if (cs.grid_LinesVisible && nrOfXgrids > 0 && nrOfXgrids <= MVCOORDSYS_GRIDLINES_MAX_X)
            {
                // On a linear axis the limit allows a tenth of a step past xmax, so the last line
                // survives rounding. For example, 0.1 + 0.2 = 0.30000000000000004, which is above
                // an xmax of 0.3 but below the limit 0.31. On a logarithmic axis the allowance is
                // 0.01 percent of xmax.
                double rightLimit = (cs.xStyle == MVCoordSys.mvCSStyle.LOGARITHM ? cs.xmax * 1.0001 : cs.xmax + 0.1 * cs.grid_xdelta);
                // On a logarithmic axis the step is the power of ten of the current decade: 1, 2,
                // ..., 9, then 10, 20, .... The factor 1.0001 treats a value that rounding left
                // just below a decade boundary, like 9.9999999, as belonging to the next decade,
                // so the step becomes 10. In this mode grid_xdelta is not used.
                for (worldtptkoord = cs.grid_xstart; worldtptkoord <= rightLimit; worldtptkoord += (cs.xStyle == MVCoordSys.mvCSStyle.LOGARITHM ? Math.Pow(10, Math.Floor(Math.Log10(worldtptkoord * 1.0001))) : cs.grid_xdelta))
                {
                    // The loop keeps running below xmin, so a grid_xstart before the visible range
                    // still produces lines from xmin onward.
                    if (worldtptkoord < cs.xmin) continue;
                    worldtpt0[0] = worldtptkoord;
                    worldtpt0[1] = cs.ymin;
                    worldtpt1[0] = worldtptkoord;
                    worldtpt1[1] = cs.ymax;
                    mvModel.mvTrafo.realToScreen(worldtpt0, screenpt0);
                    mvModel.mvTrafo.realToScreen(worldtpt1, screenpt1);
                    g.DrawLine(penGrid, screenpt0[0], screenpt0[1], screenpt1[0], screenpt1[1]);
                }
            }
            #endregion

            #region " y-Gridlines "
            if (cs.grid_LinesVisible && nrOfYgrids > 0 && nrOfYgrids <= MVCOORDSYS_GRIDLINES_MAX_Y)
            {
                double upperLimit = (cs.yStyle == MVCoordSys.mvCSStyle.LOGARITHM ? cs.ymax * 1.0001 : cs.ymax + 0.1 * cs.grid_ydelta);
                for (worldtptkoord = cs.grid_ystart; worldtptkoord <= upperLimit; worldtptkoord += cs.yStyle == MVCoordSys.mvCSStyle.LOGARITHM ? Math.Pow(10, Math.Floor(Math.Log10(worldtptkoord * 1.0001))) : cs.grid_ydelta)
                {
                    if (worldtptkoord < cs.ymin) continue;
                    worldtpt0[0] = cs.xmin;
                    worldtpt0[1] = worldtptkoord;
                    worldtpt1[0] = cs.xmax;
                    worldtpt1[1] = worldtptkoord;
                    mvModel.mvTrafo.realToScreen(worldtpt0, screenpt0);
                    mvModel.mvTrafo.realToScreen(worldtpt1, screenpt1);
                    g.DrawLine(penGrid, screenpt0[0], screenpt0[1], screenpt1[0], screenpt1[1]);
                }
            }
            #endregion

            #region " x-Achse "
            // -------------------- x-Achse --------------------
            // x-Achse 1. von xmin bis xmax
            worldtpt0[0] = cs.xmin;
            // The x axis is drawn at height x0[1] from xmin to xmax, so it crosses the y axis at
            // the origin point.
            worldtpt0[1] = cs.x0[1];
            worldtpt1[0] = cs.xmax;
            worldtpt1[1] = cs.x0[1];
            mvModel.mvTrafo.realToScreen(worldtpt0, screenpt0);
            mvModel.mvTrafo.realToScreen(worldtpt1, screenpt1);
            g.DrawLine(penAxis, screenpt0[0], screenpt0[1], screenpt1[0], screenpt1[1]);

            // eigentliche Beschriftung -------- x-Achse ---
            // x-Achsenbeschriftung
            if (cs.labelx.Length > 0)
            {
                // The title ends near the right end of the axis and moves left by its length times
                // 0.6 font heights, at most to where it just fits inside the box width. It sits
                // one font height below the tick tips and never lower than one font height above
                // the bottom edge. Example: "t [s]" with a 14 px font starts 42 px left of the
                // axis end.
                worldtpt1[0] = cs.xmax;
                worldtpt1[1] = cs.x0[1];
                mvModel.mvTrafo.realToScreen(worldtpt1, screenpt1);
                screenpt0[0] = screenpt1[0];
                screenpt0[1] = screenpt1[1] + MVLABEL_MARKS_X_FACTOR * pBoxMain.Height;
                g.DrawString(cs.labelx, fbeschr, fbeschrBrush, Math.Min(screenpt0[0] - cs.labelx.Length * fbeschr.GetHeight() * MVLABEL_MARKS_XLABELTEXT_MULTIPLIER,
                    pBoxMain.Width - g.MeasureString(cs.labelx, fbeschr).Width), Math.Min(screenpt0[1] + 1f * fbeschr.GetHeight(), pBoxMain.Height - 1f * fbeschr.GetHeight()));
            }
            #endregion

            #region " y-Achse links: "
            // -------------------- y-Achse links --------------------
            worldtpt0[0] = cs.x0[0];
            // The y axis is drawn at x0[0] from ymin to ymax.
            worldtpt0[1] = cs.ymin;
            worldtpt1[0] = cs.x0[0];
            worldtpt1[1] = cs.ymax;
            mvModel.mvTrafo.realToScreen(worldtpt0, screenpt0);
            mvModel.mvTrafo.realToScreen(worldtpt1, screenpt1);
            g.DrawLine(penAxis, screenpt0[0], screenpt0[1], screenpt1[0], screenpt1[1]);

            // eigentliche Beschriftung ----- y-Achse links: ---------------
            // y-Achsenbeschriftung
            if (cs.labely.Length > 0)
            {
                worldtpt1[0] = cs.x0[0];
                worldtpt1[1] = cs.ymax;
                mvModel.mvTrafo.realToScreen(worldtpt1, screenpt1);
                screenpt0[0] = screenpt1[0] - MVLABEL_MARKS_Y_FACTOR * pBoxMain.Width;
                screenpt0[1] = screenpt1[1];
                // The title starts 5 font heights left of the top of the y axis, but not left of
                // 0, and 1.5 font heights below it. With a 14 px font that is 70 px to the left
                // and 21 px down.
                g.DrawString(cs.labely, fbeschr, fbeschrBrush, Math.Max(screenpt1[0] - fbeschr.GetHeight() * MVLABEL_MARKS_YLABELTEXT_MULTIPLIER, 0.0f), screenpt1[1] + 1.5f * fbeschr.GetHeight()); // Text senkrecht Y-Achse
            }
            #endregion

            #region " Skalierung: "
            // am Ende überschreiben wir die x- und die y- Achse:
            // zu allen GridLines wird auch die Markierung gesetzt:
            // Ursprung (x0) in Bildschirmkoordinaten
            worldtpt0[0] = cs.x0[0];
            // The origin in screen coordinates lets the tick loops find the tick that sits on the
            // crossing point.
            worldtpt0[1] = cs.x0[1];
            mvModel.mvTrafo.realToScreen(worldtpt0, screentpt0);
            // Ticks hang down from the x axis by 0.01 of the box height, and each label starts at
            // the tick's lower end.
            if (nrOfXgrids > 0 && nrOfXgrids <= MVCOORDSYS_GRIDLINES_MAX_X)
            {
                double rightLimit = (cs.xStyle == MVCoordSys.mvCSStyle.LOGARITHM ? cs.xmax * 1.0001 : cs.xmax + 0.1 * cs.grid_xdelta);
                for (worldtptkoord = cs.grid_xstart; worldtptkoord <= rightLimit; worldtptkoord += (cs.xStyle == MVCoordSys.mvCSStyle.LOGARITHM ? Math.Pow(10, Math.Floor(Math.Log10(worldtptkoord * 1.0001))) : cs.grid_xdelta))
                {
                    if (worldtptkoord < cs.xmin) continue;
                    worldtpt0[0] = worldtptkoord;
                    worldtpt0[1] = cs.x0[1];
                    mvModel.mvTrafo.realToScreen(worldtpt0, screenpt0);
                    screenpt1[0] = screenpt0[0];
                    screenpt1[1] = screenpt0[1] + MVLABEL_MARKS_X_FACTOR * pBoxMain.Height;
                    g.DrawLine(penAxis, screenpt0[0], screenpt0[1], screenpt1[0], screenpt1[1]);
                    // The value is formatted with three significant digits first. If the text is
                    // longer than six characters it is formatted again as a mantissa and a
                    // two-digit exponent.
                    string str = MVExpression.getValueString(worldtptkoord, "G3");
                    if (str.Length > MVLABEL_MARKS_TEXT_MAX_LENGTH)
                        str = MVExpression.getValueString(worldtptkoord, "0.0E00");
                    // A tick within half a pixel of the origin takes its label from x0[0]. This
                    // avoids showing a tiny leftover such as 1E-16 that repeated addition of
                    // grid_xdelta can produce instead of 0.
                    if (Math.Abs(screenpt0[0] - screentpt0[0]) < 0.5)
                        str = MVExpression.getValueString(cs.x0[0], "G3");
                    // On a logarithmic x axis only ticks within 0.02 of a power of ten are
                    // labelled. For example, 10 and 100 get text, while 20 through 90 get a bare
                    // tick.
                    if (cs.xStyle == MVCoordSys.mvCSStyle.LOGARITHM)
                    {
                        if (Math.Abs(Math.Round(Math.Log10(worldtptkoord)) - Math.Log10(worldtptkoord)) < 0.02)
                            g.DrawString(str, fbeschr, fbeschrBrush, screenpt1[0], screenpt1[1]);
                    }
                    else
                    { g.DrawString(str, fbeschr, fbeschrBrush, screenpt1[0], screenpt1[1]); }
                }
            }

            // y-Skalierung "labels" und den "Markierungen - checkmarks" 
            if (nrOfYgrids > 0 && nrOfYgrids <= MVCOORDSYS_GRIDLINES_MAX_Y)
            {
                // Y ticks point left by 0.005 of the width. Each label is placed left of the axis
                // and one font height above the tick. For "2.5" with a 14 px font the offset is (3
                // + 1) * 14 * 0.6 = 33.6 px, clamped at 0. Unlike the x axis, a logarithmic y axis
                // labels every tick.
                double upperLimit = (cs.yStyle == MVCoordSys.mvCSStyle.LOGARITHM ? cs.ymax * 1.0001 : cs.ymax + 0.1 * cs.grid_ydelta);
                for (worldtptkoord = cs.grid_ystart; worldtptkoord <= upperLimit; worldtptkoord += cs.yStyle == MVCoordSys.mvCSStyle.LOGARITHM ? Math.Pow(10, Math.Floor(Math.Log10(worldtptkoord * 1.0001))) : cs.grid_ydelta)
                {
                    if (worldtptkoord < cs.ymin) continue;
                    worldtpt0[0] = cs.x0[0];
                    worldtpt0[1] = worldtptkoord;
                    mvModel.mvTrafo.realToScreen(worldtpt0, screenpt0);
                    screenpt1[0] = screenpt0[0] - MVLABEL_MARKS_Y_FACTOR * pBoxMain.Width;
                    screenpt1[1] = screenpt0[1];
                    g.DrawLine(penAxis, screenpt0[0], screenpt0[1], screenpt1[0], screenpt1[1]);
                    string str = MVExpression.getValueString(worldtptkoord, "G3");
                    if (str.Length > MVLABEL_MARKS_TEXT_MAX_LENGTH)
                        str = MVExpression.getValueString(worldtptkoord, "0.0E00");
                    if (Math.Abs(screenpt0[1] - screentpt0[1]) < 0.5)
                        str = MVExpression.getValueString(cs.x0[1], "G3");
                    g.DrawString(str, fbeschr, fbeschrBrush, Math.Max(0.0f, screenpt0[0] - Math.Max(str.Length + 1, 2) * fbeschr.GetHeight() * MVLABEL_MARKS_TEXT_MARKS_MULTIPLIER), screenpt0[1] - fbeschr.GetHeight());
                }
            }
            #endregion

            // These GDI objects are created on every call, so they are released before returning.
            penAxis.Dispose(); penGrid.Dispose(); fbeschr.Dispose(); fbeschrBrush.Dispose();
        }//drawCoordinateSystem
        #endregion Zeichnen Koordinatensystem (Achsen, Raster, Beschriftung)


        #region " Menüs "
        /// <summary>
        /// Shared Click handler for the seven Definitionen items. The sender's identity selects the
        /// dialog, and each dialog receives the model or its lists by reference.
        /// </summary>
        private void definitionsMenuItems_Click(object sender, EventArgs e)
        {
            try
            {
                Form frm = null;
                if (sender == functionsToolStripMenuItem)
                    frm = new MVFunctionForm(this, mvModel, mvModel.mvFctList);
                else if (sender == calculatorToolStripMenuItem)
                    frm = new MVCalculatorForm(this, mvModel, mvModel.mvFctList);
                else if (sender == coSystemToolStripMenuItem)
                    frm = new MVCosysForm(this, mvModel.cs);
                else if (sender == constantsToolStripMenuItem)
                    frm = new MVConstantsForm(this, mvModel, mvModel.mvConstList);
                else if (sender == datasetsToolStripMenuItem)
                    frm = new MVDatasetForm(this, mvModel.mvDatasetList);
                else if (sender == appearanceToolStripMenuItem)
                    frm = new MVAppearanceForm(this, mvModel.mvFctList, mvModel.mvDatasetList);
                else if (sender == legendToolStripMenuItem)
                    frm = new MVLegendForm(this, mvModel.mvFctList, mvModel.mvDatasetList, mvModel.mvSettings);
                else return;

                // Dialog und ggfl. OK
                if (frm is null) return;
                // Only OK marks the model as changed. Cancel leaves savedFlag as it was.
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    savedFlag = false;
                    // Invalidate(true) also invalidates the picture box, whose Paint handler
                    // redraws the coordinate system only. Curves reappear on the next click.
                    this.Invalidate(true);
                }
                frm.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unbekannter, unerwarteter Fehler aufgetreten!" + "\n\n" + "Message: [" + ex.Message + "]\n", "Exception!",
                                MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Replaces the whole model from a file. The new model is parsed into a separate instance
        /// and assigned, together with fPath, only after its record has been read without error.
        /// A failure partway through therefore keeps the current model and its path.
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BinaryReader fin = null;
            try
            {
                // Declining the prompt ends the handler before any dialog opens.
                if (!savedFlag && MessageBox.Show("Datei noch nicht gespeichert! Fortfahren?", "Backup",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // OpenOrCreate with read access can make an empty file. The dialog's
                    // CheckFileExists makes this unlikely, and a zero-length file skips parsing
                    // entirely, leaving the current model, path and title untouched.
                    FileStream bfs = new FileStream(openFileDialog1.FileName, FileMode.OpenOrCreate, FileAccess.Read);
                    fin = new BinaryReader(bfs);
                    MVModel newMVModel = new MVModel();
                    if (bfs.Length > 0)
                    {
                        // Each record starts with an int32 tag, and the loop reads tags until
                        // FID_END. A stream that ends before FID_END makes ReadInt32 throw, and
                        // the outer catch shows the message.
                        MVs2FileFid bfid = (MVs2FileFid)fin.ReadInt32();
                        while (bfid != MVs2FileFid.FID_END)
                        {
                            switch (bfid)
                            {
                                case MVs2FileFid.FID_END:
                                    break;
                                case MVs2FileFid.FID_MVS2_FILE_VERSION:
                                    MVVersionNumber MV2FileVersion = new MVVersionNumber();
                                    if (!MV2FileVersion.readFromFile(fin))
                                    {
                                        MessageBox.Show("Fehler beim Lesen der Datei! - Datenformat unbekannt!", "Fehler",
                                            MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                                        return;
                                    }
                                    if (MV2FileVersion.isThisApplication() == false)
                                    {
                                        MessageBox.Show("Fehler beim Lesen der Datei!" + "\n" + "\n" + "Die Datei ist nicht für diese Anwendung!", "Fehler",
                                            MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                                        return;
                                    }
                                    // Files with a newer format version than this program writes
                                    // are rejected. Equal and older versions are read.
                                    if (MVVersionNumber.VersionCompare(MV2FileVersion, MVUpwardPortables.mvVersionNumber_currentFileFormat) > 0)
                                    {
                                        MessageBox.Show("Fehler beim Lesen der Datei!" + "\n" + "\n" + "Das Dateiformat ist von einer neueren, höheren Version und kann nicht eingelesen werden. " +
                                            "Installieren Sie zuerst eine neuere Version von MVs2, mindestens aber " + MV2FileVersion.getVersionString() + ", um diese Datei lesen zu können.", "Fehler",
                                            MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                                        return;
                                    }
                                    break;
                                // The code version is read only to move the reader past it. Its
                                // value is not checked.
                                case MVs2FileFid.FID_MVS2_CODE_VERSION:
                                    MVVersionNumber mvc_codeversion = new MVVersionNumber();
                                    if (!mvc_codeversion.readFromFile(fin))
                                    {
                                        MessageBox.Show("Fehler beim Lesen der Datei! - Datenformat unbekannt!", "Fehler",
                                            MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                                        return;
                                    }
                                    break;
                                case MVs2FileFid.FID_MVS2_MODEL:
                                    if (!newMVModel.readFromFile(fin))
                                    {
                                        MessageBox.Show("Fehler beim Lesen der Datei! - unbekanntes Datenformat!", "Fehler",
                                            MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                                        return;
                                    }
                                    mvModel = newMVModel;  // erst wenn completely successfully done - sonst noch alten Zustand behalten
                                    fPath = openFileDialog1.FileName;
                                    break;
                                default:
                                    MessageBox.Show("Fehler beim Lesen der Datei!" + "\r\n" + "Unbekanntes Datenelement!", "Fehler",
                                        MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                                    return;
                            }
                            bfid = (MVs2FileFid)fin.ReadInt32();
                        }
                        // The title is refreshed here, and only now shows the new fPath.
                        savedFlag = true;
                        string duplicateMessage;
                        // Duplicate names that differ only in case produce a warning. The model is
                        // kept as loaded.
                        if (!mvModel.checkListsForNonCaseSensitiveDuplicates(out duplicateMessage))
                            MessageBox.Show(duplicateMessage, "Hinweis!", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                        // Calling the click handler draws curves and legend, which Paint alone
                        // would not.
                        pBoxMain_PaintOnClick(this, null);

                        // The comment dialog opens on its own when the loaded comment asks for it.
                        // It receives this handler's sender and args.
                        if (mvModel.mvComment.openCommentDialogAtLoad) commentToolStripMenuItem_Click(sender, e);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Fehler beim Öffnen der Datei!" + "\n\n" + "Message: [" + ex.Message + "]\n", "Fehler!",
                                MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            }
            finally
            {
                // Closing the BinaryReader also closes the FileStream under it.
                if (fin != null) fin.Close();
                fin = null;
            }
        }

        /// <summary>
        /// The dialog opens with the current path filled in. Cancel changes nothing. On OK the new
        /// path is stored and Save writes to it, and its savedFlag = true puts the path in the
        /// title.
        /// </summary>
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveFileDialog1.FileName = fPath;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                fPath = saveFileDialog1.FileName;
                saveToolStripMenuItem_Click(sender, e);
            }
        }

        /// <summary>
        /// Starts an empty model after an optional unsaved-changes prompt. The path is dropped, so
        /// the next Save asks for a file name.
        /// </summary>
        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (!savedFlag && MessageBox.Show("Datei noch nicht gespeichert! Fortfahren?", "Backup",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

                // The old model is cleared before the reference is replaced.
                mvModel.Clear();
                mvModel = new MVModel();
                fPath = null;
                savedFlag = true;
                // The repaint shows the default model's coordinate system.
                this.Invalidate(true);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Fehler beim Anlegen eines neuen Modells!" + "\n\n" + "Message: [" + ex.Message + "]\n", "Fehler!",
                                MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Writes the tagged record stream that Open and Load read: the file format version, the
        /// code version, the model, then FID_END. Without a path it goes through Save As first.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BinaryWriter bout = null;
            try
            {
                if (fPath != null)
                {
                    // OpenOrCreate keeps an existing file's length. Bytes beyond the new FID_END
                    // tag may therefore remain from an earlier, longer save. The readers stop at
                    // FID_END and never reach them.
                    bout = new BinaryWriter(new FileStream(fPath, FileMode.OpenOrCreate, FileAccess.Write));
                    bout.Write((int)MVs2FileFid.FID_MVS2_FILE_VERSION);
                    MVUpwardPortables.mvVersionNumber_currentFileFormat.writeToFile(bout);
                    bout.Write((int)MVs2FileFid.FID_MVS2_CODE_VERSION);
                    MVUpwardPortables.mvVersionNumber_currentCode.writeToFile(bout);
                    bout.Write((int)MVs2FileFid.FID_MVS2_MODEL);
                    mvModel.writeToFile(bout);
                    bout.Write((int)MVs2FileFid.FID_END);
                    bout.Flush();
                    // Marked saved only after every write has returned. An exception leaves the
                    // model marked unsaved.
                    savedFlag = true;
                }
                else
                    saveAsToolStripMenuItem_Click(sender, e);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Fehler beim Speichern!" + "\n\n" + "Message: [" + ex.Message + "]\n", "Fehler!",
                                MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            }
            finally
            {
                if (bout != null) bout.Close();
                bout = null;
            }
        }

        /// <summary>
        /// Opens the comment dialog on the model's mvComment. OK marks the model as changed.
        /// </summary>
        private void commentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                MVCommentForm frm = new MVCommentForm(this, mvModel.mvComment);
                if (frm.ShowDialog() == DialogResult.OK) savedFlag = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unbekannter, unerwarteter Fehler aufgetreten!\r\n" +
                        "\r\n" +
                        "Message: [" + ex.Message + "]\r\n", "Exception!",
                                MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Once the user agrees, savedFlag is set to true so the FormClosing handler does not ask a
        /// second time during Close.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!savedFlag && MessageBox.Show("Datei noch nicht gespeichert! Fortfahren?", "Backup",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            savedFlag = true;
            Close();
            Application.Exit();
        }

        /// <summary>
        /// Merges another file into the current model. The current coordinate system and comment
        /// object are kept, and the loaded comment's content is added to the kept one. fPath is
        /// left unchanged, and the result is marked unsaved.
        /// </summary>
        private void loadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BinaryReader fin = null;
            try
            {
                MVCoordSys loadMVCoordSys;
                // The current comment object is kept aside. mvModel.readFromFile overwrites
                // mvModel.mvComment, and the end of a successful read puts the original object
                // back after extending it with the loaded text.
                MVComment loadComment = mvModel.mvComment;
                // Unlike Open, there is no unsaved-changes prompt, because the current model is
                // extended rather than replaced.
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    FileStream bfs = new FileStream(openFileDialog1.FileName, FileMode.OpenOrCreate, FileAccess.Read);
                    fin = new BinaryReader(bfs);

                    if (bfs.Length > 0)
                    {
                        MVs2FileFid bfid = (MVs2FileFid)fin.ReadInt32();
                        while (bfid != MVs2FileFid.FID_END)
                        {
                            switch (bfid)
                            {
                                case MVs2FileFid.FID_END:
                                    break;
                                case MVs2FileFid.FID_MVS2_FILE_VERSION:
                                    MVVersionNumber MV2FileVersion = new MVVersionNumber();
                                    if (!MV2FileVersion.readFromFile(fin))
                                    {
                                        MessageBox.Show("Fehler beim Lesen der Datei! - Datenformat unbekannt!", "Fehler",
                                            MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                                        return;
                                    }
                                    if (MV2FileVersion.isThisApplication() == false)
                                    {
                                        MessageBox.Show("Fehler beim Lesen der Datei!" + "\n" + "\n" + "Die Datei ist nicht für diese Anwendung!", "Fehler",
                                            MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                                        return;
                                    }
                                    if (MVVersionNumber.VersionCompare(MV2FileVersion, MVUpwardPortables.mvVersionNumber_currentFileFormat) > 0)
                                    {
                                        MessageBox.Show("Fehler beim Lesen der Datei!" + "\n" + "\n" + "Das Dateiformat ist von einer neueren, höheren Version und kann nicht eingelesen werden. " +
                                            "Installieren Sie zuerst eine neuere Version von MVs2, mindestens aber " + MV2FileVersion.getVersionString() + ", um diese Datei lesen zu können.", "Fehler",
                                            MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                                        return;
                                    }
                                    break;
                                case MVs2FileFid.FID_MVS2_CODE_VERSION:
                                    MVVersionNumber mvs2_codeversion = new MVVersionNumber();
                                    if (!mvs2_codeversion.readFromFile(fin))
                                    {
                                        MessageBox.Show("Fehler beim Lesen der Datei! - Datenformat unbekannt!", "Fehler",
                                            MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                                        return;
                                    }
                                    break;

                                case MVs2FileFid.FID_MVS2_MODEL:
                                    loadMVCoordSys = new MVCoordSys();
                                    // Snapshot of the current coordinate system, taken before
                                    // readFromFile overwrites mvModel.cs.
                                    mvModel.cs.copyTo(loadMVCoordSys);
                                    // Unlike Open, this reads into the live model. On failure the
                                    // coordinate system and the comment are restored; lists already
                                    // read stay merged, so the model counts as changed.
                                    if (!mvModel.readFromFile(fin))
                                    {
                                        MessageBox.Show("Fehler beim Lesen der Datei! - unbekanntes Datenformat!", "Fehler",
                                            MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                                        loadMVCoordSys.copyTo(mvModel.cs);
                                        mvModel.mvComment = loadComment;
                                        savedFlag = false;
                                        return;
                                    }
                                    // Even on success the snapshot is copied back, so the loaded
                                    // file's coordinate system is discarded.
                                    loadMVCoordSys.copyTo(mvModel.cs);
                                    break;
                                default:
                                    MessageBox.Show("Fehler beim Lesen der Datei!" + "\r\n" + "Unbekanntes Datenelement!", "Fehler",
                                        MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                                    return;
                            }
                            bfid = (MVs2FileFid)fin.ReadInt32();
                        }
                        // The merged model no longer matches any file on disk, so it counts as
                        // unsaved.
                        savedFlag = false;
                        string duplicateMessage;
                        if (!mvModel.checkListsForNonCaseSensitiveDuplicates(out duplicateMessage))
                            MessageBox.Show(duplicateMessage, "Hinweis!", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                        // The flag is read from the loaded comment before the kept comment object
                        // is put back, because only the loaded one says whether the dialog should
                        // open.
                        loadComment.extendBy(mvModel.mvComment);
                        bool openCom = mvModel.mvComment.openCommentDialogAtLoad;
                        mvModel.mvComment = loadComment;
                        pBoxMain_PaintOnClick(this, null);

                        if (openCom) commentToolStripMenuItem_Click(sender, e);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Fehler beim Laden zusätzlicher Daten!" + "\n\n" + "Message: [" + ex.Message + "]\n", "Fehler!",
                                MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            }
            finally
            {
                if (fin != null) fin.Close();
                fin = null;
            }
        }

        /// <summary>
        /// Renders the full picture into an in-memory EMF+ dual metafile whose reference device is
        /// the picture box, then hands its handle to the clipboard through NativeMethods. The
        /// handles are passed as 32-bit values, which is why both the owner window handle and the
        /// metafile handle are checked with isCompatible32BitClipboardHandle.
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                PictureBox pb = pBoxMain;
                // The form's handle is tried first as the clipboard owner. If it fails the check,
                // the picture box handle is used instead.
                uint hwInt32 = (uint)this.Handle.ToInt32();


                // damit es auch auf 64 Bit OS funktioniert, wenn form NICHT in 64 Bit OS läuft.
                if (!NativeMethods.isCompatible32BitClipboardHandle(hwInt32)) hwInt32 = (uint)pb.Handle.ToInt32();

                Metafile _mf = null;
                uint hEmf;

                int count = 0;
                // Up to six metafiles are rendered until one has a handle that passes the check,
                // and each retry disposes the previous one. If all six fail, count reaches 6 and
                // the else branch reports the error.
                do
                {
                    _mf?.Dispose();
                    using (Graphics gpb = pb.CreateGraphics())
                    {
                        IntPtr pbIPtr = gpb.GetHdc();
                        _mf = new Metafile(pbIPtr, EmfType.EmfPlusDual);
                        // The recording Graphics is disposed before the handle is taken, so the
                        // metafile holds all the drawing.
                        Graphics g = Graphics.FromImage(_mf);
                        g.SmoothingMode = SmoothingMode.AntiAlias;
                        g.Clear(Color.White);
                        drawingSetup(g);
                        drawCoordinateSystem(g);
                        drawFunctions(g);
                        drawDatasets(g);
                        drawLegend(g);
                        g.Dispose();
                        gpb.ReleaseHdc(pbIPtr);
                        hEmf = (uint)_mf.GetHenhmetafile().ToInt32();
                    }
                } while ((!NativeMethods.isCompatible32BitClipboardHandle(hEmf)) && ((++count) < 6));

                if (count < 6)
                {
                    // After SetClipboardData succeeds, the system owns the metafile handle.
                    NativeMethods.OpenClipboard(hwInt32);
                    NativeMethods.EmptyClipboard();
                    NativeMethods.SetClipboardData((uint)DataFormats.GetFormat(DataFormats.EnhancedMetafile).Id, hEmf);
                    NativeMethods.CloseClipboard();
                }
                else
                {
                    _mf.Dispose();
                    // The message is shown by the catch below, together with the "Fehler beim
                    // Kopieren" prefix.
                    throw new Exception("\r\n" + "Datenfehler beim Transfer in die Zwischenablage!" + "\r\n" + "Abhilfe schafft evtl. ein nochmaliger Kopier-Versuch!" + "\r\n");
                }
                _mf.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Fehler beim Kopieren!" + "\n\n" + "Message: [" + ex.Message + "]\n", "Fehler!",
                                MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            }
        }

        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the HTML Help file by its bare file name.
            Help.ShowHelp(this, "MVs2Help.chm");
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MVAboutForm frm = new MVAboutForm();
            frm.ShowDialog();
        }

        /// <summary>
        /// Writes the full picture to the chosen EMF file. The frame is the picture box client
        /// rectangle in pixels, and the drawing order is the same as for a click redraw.
        /// </summary>
        private void exportEmfToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (saveFileDialog2.ShowDialog() == DialogResult.OK)
                {
                    IntPtr hdc;
                    using (Graphics g = pBoxMain.CreateGraphics())
                    {
                        // The screen device context serves only as the reference device for the
                        // metafile's resolution.
                        hdc = g.GetHdc();

                        // The metafile is complete on disk only after the drawing Graphics and the
                        // metafile itself are disposed, also when drawing throws; disposing g
                        // releases its HDC then.
                        using (Metafile _mf = new Metafile(saveFileDialog2.FileName, hdc,
                            pBoxMain.ClientRectangle, MetafileFrameUnit.Pixel, EmfType.EmfPlusDual, "MVGraphics_2.0"))
                        using (Graphics gpb = Graphics.FromImage(_mf))
                        {
                            // Everything below draws into the metafile through gpb, not onto the
                            // screen.
                            gpb.SmoothingMode = SmoothingMode.AntiAlias;
                            gpb.Clear(Color.White);

                            drawingSetup(gpb);
                            drawCoordinateSystem(gpb);
                            drawFunctions(gpb);
                            drawDatasets(gpb);
                            drawLegend(gpb);
                        }
                        // The HDC is released after both using blocks have closed the metafile.
                        g.ReleaseHdc(hdc);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Fehler beim Exportieren!" + "\n\n" + "Message: [" + ex.Message + "]\n", "Fehler!",
                                MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Asks again as long as the model is unsaved. Yes opens Save As, and cancelling that
        /// dialog leaves the flag false, so the question repeats. No closes without saving. Cancel
        /// keeps the form open.
        /// </summary>
        private void MVMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            while (!savedFlag)
            {
                DialogResult dr = MessageBox.Show("Datei noch nicht gespeichert! Speichern?", "Beenden", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                    saveAsToolStripMenuItem_Click(sender, e);
                }
                else if (dr == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    break;
                }
                else
                    break;
            }
        }
        #endregion Ereignis Menüs


        #region " Designer "
        /// <summary>
        /// Standard designer Dispose: components is released only on an explicit dispose, then the
        /// base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built menu with the Datei, Bearbeiten, Definitionen and Hilfe menus, their
        /// shortcut keys and the dialog components. All seven Definitionen items are wired to
        /// definitionsMenuItems_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.dateiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.commentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportEmfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.definitionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.constantsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.functionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.datasetsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.coSystemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.appearanceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.legendToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.calculatorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.infoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.saveFileDialog2 = new System.Windows.Forms.SaveFileDialog();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dateiToolStripMenuItem,
            this.editToolStripMenuItem,
            this.definitionsToolStripMenuItem,
            this.infoToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1080, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // dateiToolStripMenuItem
            // 
            this.dateiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.toolStripMenuItem1,
            this.openToolStripMenuItem,
            this.loadToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.toolStripMenuItem2,
            this.commentToolStripMenuItem,
            this.toolStripSeparator2,
            this.exitToolStripMenuItem});
            this.dateiToolStripMenuItem.Name = "dateiToolStripMenuItem";
            this.dateiToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
            this.dateiToolStripMenuItem.Text = "Datei";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.newToolStripMenuItem.ShowShortcutKeys = false;
            this.newToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.newToolStripMenuItem.Text = "Neu";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(217, 6);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openToolStripMenuItem.ShowShortcutKeys = false;
            this.openToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.openToolStripMenuItem.Text = "Öffnen...";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // loadToolStripMenuItem
            // 
            this.loadToolStripMenuItem.Name = "loadToolStripMenuItem";
            this.loadToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.loadToolStripMenuItem.Text = "Laden...";
            this.loadToolStripMenuItem.Click += new System.EventHandler(this.loadToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.saveToolStripMenuItem.Text = "Speichern";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.saveAsToolStripMenuItem.Text = "Speichern unter...";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(217, 6);
            // 
            // commentToolStripMenuItem
            // 
            this.commentToolStripMenuItem.Name = "commentToolStripMenuItem";
            this.commentToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.commentToolStripMenuItem.Text = "Kommentare und Notizen...";
            this.commentToolStripMenuItem.Click += new System.EventHandler(this.commentToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(217, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4)));
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.exitToolStripMenuItem.Text = "Beenden";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportEmfToolStripMenuItem,
            this.copyToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(75, 20);
            this.editToolStripMenuItem.Text = "Bearbeiten";
            // 
            // exportEmfToolStripMenuItem
            // 
            this.exportEmfToolStripMenuItem.Name = "exportEmfToolStripMenuItem";
            this.exportEmfToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E)));
            this.exportEmfToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.exportEmfToolStripMenuItem.Text = "Export...";
            this.exportEmfToolStripMenuItem.Click += new System.EventHandler(this.exportEmfToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.copyToolStripMenuItem.Text = "Kopieren";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // definitionsToolStripMenuItem
            // 
            this.definitionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.constantsToolStripMenuItem,
            this.functionsToolStripMenuItem,
            this.datasetsToolStripMenuItem,
            this.toolStripMenuItem3,
            this.coSystemToolStripMenuItem,
            this.appearanceToolStripMenuItem,
            this.legendToolStripMenuItem,
            this.toolStripSeparator1,
            this.calculatorToolStripMenuItem});
            this.definitionsToolStripMenuItem.Name = "definitionsToolStripMenuItem";
            this.definitionsToolStripMenuItem.Size = new System.Drawing.Size(84, 20);
            this.definitionsToolStripMenuItem.Text = "Definitionen";
            // 
            // constantsToolStripMenuItem
            // 
            this.constantsToolStripMenuItem.Name = "constantsToolStripMenuItem";
            this.constantsToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.constantsToolStripMenuItem.Text = "Konstanten...";
            this.constantsToolStripMenuItem.Click += new System.EventHandler(this.definitionsMenuItems_Click);
            // 
            // functionsToolStripMenuItem
            // 
            this.functionsToolStripMenuItem.Name = "functionsToolStripMenuItem";
            this.functionsToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.functionsToolStripMenuItem.Text = "Funktionen...";
            this.functionsToolStripMenuItem.Click += new System.EventHandler(this.definitionsMenuItems_Click);
            // 
            // datasetsToolStripMenuItem
            // 
            this.datasetsToolStripMenuItem.Name = "datasetsToolStripMenuItem";
            this.datasetsToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.datasetsToolStripMenuItem.Text = "Datenreihen...";
            this.datasetsToolStripMenuItem.Click += new System.EventHandler(this.definitionsMenuItems_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(182, 6);
            // 
            // coSystemToolStripMenuItem
            // 
            this.coSystemToolStripMenuItem.Name = "coSystemToolStripMenuItem";
            this.coSystemToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.coSystemToolStripMenuItem.Text = "Koordinatensystem...";
            this.coSystemToolStripMenuItem.Click += new System.EventHandler(this.definitionsMenuItems_Click);
            // 
            // appearanceToolStripMenuItem
            // 
            this.appearanceToolStripMenuItem.Name = "appearanceToolStripMenuItem";
            this.appearanceToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.appearanceToolStripMenuItem.Text = "Zeichenstile...";
            this.appearanceToolStripMenuItem.Click += new System.EventHandler(this.definitionsMenuItems_Click);
            // 
            // legendToolStripMenuItem
            // 
            this.legendToolStripMenuItem.Name = "legendToolStripMenuItem";
            this.legendToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.legendToolStripMenuItem.Text = "Legende...";
            this.legendToolStripMenuItem.Click += new System.EventHandler(this.definitionsMenuItems_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(182, 6);
            // 
            // calculatorToolStripMenuItem
            // 
            this.calculatorToolStripMenuItem.Name = "calculatorToolStripMenuItem";
            this.calculatorToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.calculatorToolStripMenuItem.Text = "Online-Rechner...";
            this.calculatorToolStripMenuItem.Click += new System.EventHandler(this.definitionsMenuItems_Click);
            // 
            // infoToolStripMenuItem
            // 
            this.infoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.infoToolStripMenuItem.Name = "infoToolStripMenuItem";
            this.infoToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.infoToolStripMenuItem.Text = "Hilfe";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.helpToolStripMenuItem.Text = "Hilfe...";
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.aboutToolStripMenuItem.Text = "Über...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // MVMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1080, 581);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(350, 250);
            this.Name = "MVMainForm";
            this.Text = "MVs2 Start";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MVMainForm_FormClosing);
            this.Load += new System.EventHandler(this.MVMainForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }//MVMainForm
}//MVs2
