using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MVs2
{
    // Klasse zur Verwaltung der Konstanten im MVs
    public partial class MVConstantsForm : Form
    {

        private MVModel pOrgModel;

        private List<MVConstDefinition> localConstList;      // Die lokale Liste dient als Datenpuffer im Dialog
        private List<MVConstDefinition> pOrgConstList;      // Referenz um auf die Constants-Liste im aufrufenden Objekt zuzugreifen

        private bool dialogDataChanged;                     // Kennzeichen, um dem aufrufenden Dialog mittels DialogResult.OK mitzuteilen, ob Daten erfasst wurden


        /// <summary>
        /// Edits a working copy of the constant list. The caller's list is changed only by OK, and
        /// only OK sets DialogResult.OK, and only after a change.
        /// </summary>
        public MVConstantsForm ( object sender , MVModel pOM , List<MVConstDefinition> pOCL )
        {
            this.InitializeComponent ();

            // The icon is loaded from the embedded resource every time, so any icon set in the
            // designer is replaced.
            this.Icon = new System.Drawing.Icon ( this.GetType () , "MVs2_Icon17.ico" );        // egal was im Designer gesetzt wird, bei diesem Form immer das konstante Icon verwenden! => kein Designer-Edit auf die App-Icon-Anzeige möglich!

            this.pOrgModel = pOM;
            this.pOrgConstList = pOCL;
            this.localConstList = new List<MVConstDefinition> ();
            this.dialogDataChanged = false;


            // erstellt eine Kopie der übergebenen Konstanten-Liste


            if ( this.pOrgConstList != null )
            {
                // Each definition is copied with getCopy, so Cancel or Escape leaves the caller's
                // constants unchanged.
                foreach ( MVConstDefinition mvCDef in this.pOrgConstList )
                {
                    // die aktuelle Konstantendefinition kopieren
                    this.localConstList.Add ( mvCDef.getCopy () );
                }
            }


            // System Konstanten frisch füllen

            this.listBoxSysConstants.Items.Clear ();
            // The built-in constants are shown in disabled lists, so they cannot be selected,
            // edited or deleted here.
            this.listBoxSysValues.Items.Clear ();

            // das erste Element einfügen
            this.listBoxSysConstants.Items.Add ( "pi" );
            // pi and e are displayed only. The calculator does not take their values from this
            // list.
            this.listBoxSysValues.Items.Add ( MVExpression.getValueString ( Math.PI , null ) );
            // das zweite Element einfügen
            this.listBoxSysConstants.Items.Add ( "e" );
            this.listBoxSysValues.Items.Add ( MVExpression.getValueString ( Math.E , null ) );

            // Fills the user constant lists from the local copy. No row is selected yet, so the
            // selection stays at -1.
            this.update_Form ();
        }


        // Event-Funktion beim Laden des Formulars

        private void MVConstantsForm_Load ( object sender , EventArgs e )
        {
        }


        // Hilfsfunktion zur Aktualisierung des Formulars - mit Datenübernahme aus der localConstList

        private void update_Form ()
        {
            // The old index is kept so the selection can stay near the same row after the lists
            // are rebuilt.
            int iOldSel = this.listBoxConstants.SelectedIndex;      // wichtig bei Löschvorgang am Ende der Liste

            this.listBoxConstants.Items.Clear ();
            this.listBoxValues.Items.Clear ();

            foreach ( MVConstDefinition constDef in this.localConstList )
            {
                // den Konstantennamen und den zugehörigen Wert eintragen
                this.listBoxConstants.Items.Add ( constDef.name );
                // Both list boxes are filled in the same order, so one index refers to the same
                // constant in both.
                this.listBoxValues.Items.Add ( MVExpression.getValueString ( constDef.d_value , null ) );
            }

            // damit beim Löschvorgang am Ende der Liste dort die Selektierung liegen bleibt
            this.listBoxConstants.SelectedIndex = Math.Min ( iOldSel , this.listBoxConstants.Items.Count - 1 );
        }


        // bei Klick (Selektion) in einer der beiden Listboxen muss auch die selektierte Zeile in der anderen Listbox selektiert werden
        private void OnSelectionChanged ( object sender , EventArgs e )
        {
            // The two list boxes are kept in step by index. Each handler sets the other box, which
            // raises the other handler. That handler writes back the same index, which changes
            // nothing.
            this.listBoxValues.SelectedIndex = this.listBoxConstants.SelectedIndex;
        }

        // bei Klick (Selektion) in einer der beiden Listboxen muss auch die selektierte Zeile in der anderen Listbox selektiert werden
        private void OnValueSelectionChanged ( object sender , EventArgs e )
        {
            // This mirrors OnSelectionChanged. The lists are always filled to the same length, so
            // the index is valid in both.
            this.listBoxConstants.SelectedIndex = this.listBoxValues.SelectedIndex;
        }


        // Event-Funktion
        // bei Doppelklick in listBoxConstants oder listBoxValues wird der Dialog zur Änderung von Konstanten angezeigt
        private void listBoxConstantsAndValues_DoubleClick ( object sender , EventArgs e )
        {
            // da man auf die aktuelle selektierte Zeile zugreifen will (index: SelectedItem) muss hier die Selektierung noch nicht aufgehoben sein!
            this.buttonAdd_Click ( sender , null );
        }


        // Event-Routine zum prüfen der Daten, löst ggf. einen Fehlerdialog aus
        private void buttonCheck_Click ( object sender , EventArgs e )
        {
            // The check works on the unsaved local constants together with the model's current
            // functions.
            string strErrMsg = string.Empty;

            try
            {
                // das MVModel durch überschreiben von mvConstList und mvFctList dummy-haft missbrauchen

                MVModel locOrgModel = new MVModel ();

                // A temporary MVModel is used so the duplicate check runs on the dialog's data
                // without changing pOrgModel. The lists are assigned by reference, not copied.
                locOrgModel.mvConstList = this.localConstList;
                locOrgModel.mvFctList = this.pOrgModel.mvFctList;


                // Duplicate names are searched without regard to case, across both constants and
                // functions.
                if ( locOrgModel.checkListsForNonCaseSensitiveDuplicates ( out strErrMsg ) == false )
                {
                    MessageBox.Show ( strErrMsg , "Hinweis!" );
                }
                else
                {
                    MessageBox.Show ( "Es wurden keine Probleme in den Definitionen festgestellt!" , "Information!" , MessageBoxButtons.OK , MessageBoxIcon.Information );
                }

            }
            catch ( Exception ex )
            {
                strErrMsg = "Unbekannter, unerwarteter Fehler aufgetreten!\n\nMessage: [" + ex.Message + "]\n";

                MessageBox.Show ( strErrMsg , "Fehler!" , MessageBoxButtons.OKCancel , MessageBoxIcon.Exclamation );
            }
        }


        // Event-Funktion zum Löschen der selektierten Konstantendefinition.
        // andere evtl. selektierte Elemente bleiben unberücksichtigt
        private void buttonDelete_Click ( object sender , EventArgs e )
        {
            string strErrMsg = "Unbekannter, unerwarteter Fehler aufgetreten!";

            try
            {
                // Nothing happens when no row is selected.
                if ( this.listBoxConstants.SelectedItem != null )
                {
                    MVConstDefinition constDef = new MVConstDefinition ();
                    // A definition carrying only the selected name is used as the key for Remove.
                    // Which entry it matches depends on MVConstDefinition's equality. Remove
                    // deletes at most the first match.
                    constDef.name = this.listBoxConstants.SelectedItem.ToString ();
                    // prinzipbedingt kann hier immer nur maximal eine Konstantendefinition gelöscht werden
                    this.localConstList.Remove ( constDef );
                    // The change flag is set whether or not Remove found an entry.
                    this.dialogDataChanged = true;
                    // After a deletion, update_Form keeps the selection on a valid row. Deleting
                    // the last of three rows at index 2 moves it to Math.Min(2, 1) = 1.
                    this.update_Form ();
                }
            }
            catch ( Exception ex )
            {
                strErrMsg = "Unbekannter, unerwarteter Fehler aufgetreten!\n\nMessage: [" + ex.Message + "]\n";

                MessageBox.Show ( strErrMsg , "Fehler!" , MessageBoxButtons.OKCancel , MessageBoxIcon.Exclamation );
            }
        }


        // Event-Funktion zum Setzen einer Konstanten in der Konstantendefinitionsliste (lokal / dialog)
        // - der Name und der Wert werden in dem Unterdialog 'MVAddConstForm' angegeben
        private void buttonAdd_Click ( object sender , EventArgs e )
        {
            string strErrMsg = "Unbekannter, unerwarteter Fehler aufgetreten!";

            try
            {
                // When a row is selected, its name is passed to the sub-dialog as the constant to
                // edit. An empty name starts a new constant.
                string strNewConstantName = this.listBoxConstants.SelectedItem != null ? this.listBoxConstants.SelectedItem.ToString () : string.Empty;

                // The sub-dialog receives the local list and may change it directly. The result is
                // then shown from that list.
                MVAddConstForm cstForm = new MVAddConstForm ( this , this.pOrgModel , this.localConstList , strNewConstantName );

                if ( cstForm.ShowDialog () == DialogResult.OK )
                {
                    // Only an OK from the sub-dialog marks the data as changed. Closing it any
                    // other way leaves the flag as it is.
                    this.dialogDataChanged = true;
                }

                // aktuell gesetzte Daten in die List-Boxen eintragen (unabhängig von evtl. Änderungen in den zugrundliegenden Daten)
                this.update_Form ();

            }
            catch ( Exception ex )
            {
                strErrMsg = "Unbekannter, unerwarteter Fehler aufgetreten!\n\nMessage: [" + ex.Message + "]\n";

                MessageBox.Show ( strErrMsg , "Fehler!" , MessageBoxButtons.OKCancel , MessageBoxIcon.Exclamation );
            }
        }


        // Event-Routine für den Abbruch-Button
        private void buttonCancel_Click ( object sender , EventArgs e )
        {
            this.Close ();
        }


        // Event-Routine für den OK-Button
        private void buttonOk_Click ( object sender , EventArgs e )
        {
            string strErrMsg = "Unbekannter, unerwarteter Fehler aufgetreten!";

            try
            {
                // The caller's list is cleared and refilled in place, so holders of that list see
                // the new contents. The local copies are moved over as they are.
                this.pOrgConstList.Clear ();

                foreach ( MVConstDefinition constDef in this.localConstList )
                {
                    this.pOrgConstList.Add ( constDef );
                }

                // The local list is emptied once its entries belong to the caller's list.
                this.localConstList.Clear ();

                // DialogResult.OK is set only when something was added, edited or deleted.
                // Otherwise the caller is given no OK.
                if ( this.dialogDataChanged )
                {
                    this.DialogResult = DialogResult.OK;
                }

                this.Close ();
            }
            catch ( Exception ex )
            {
                strErrMsg = "Unbekannter, unerwarteter Fehler aufgetreten!\n\nMessage: [" + ex.Message + "]\n";

                MessageBox.Show ( strErrMsg , "Fehler!" , MessageBoxButtons.OKCancel , MessageBoxIcon.Exclamation );
            }

        }


        // Event-Funktion, reagiert auf gedrückte Tasten
        private void MVConstantsForm_KeyDown ( object sender , KeyEventArgs e )
        {
            if ( e.KeyCode == Keys.F1 )
            {
                // >>> Online-Hilfe Event-Routine
                Help.ShowHelp ( this , "MVs2Help.chm" , HelpNavigator.KeywordIndex , "Konstanten" );
                // <<< Online-Hilfe Event-Routine
                return;
            }

            if ( e.KeyCode == Keys.Delete )
            {
                // The Delete key acts like the delete button on the selected row. The form gets
                // the key first because KeyPreview is on.
                this.buttonDelete_Click ( sender , null );
                return;
            }

            if ( e.KeyCode == Keys.Escape )
            {
                // Escape discards the local changes by closing without copying them back.
                this.buttonCancel_Click ( sender , null );
            }
        }
    }
}
