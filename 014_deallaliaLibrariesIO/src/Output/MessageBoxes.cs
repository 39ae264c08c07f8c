using System.Windows.Forms;

namespace de.allalia.Libraries.IO.Output {
	/// <summary>
	/// Die statischen MessageBoxes-Methoden stehen vorhanden um standartisierte
	/// Aufrufe der integrierten MessageBox-Methoden zu ähnlichen
	/// </summary>
	/// <date>20.11.09</date>
	public class MessageBoxes {

		private readonly Form owner;
		private readonly string caption;

		/// <summary>
		/// owner may be null. caption is used as the title of every box, including the overloads
		/// that take their own owner.
		/// </summary>
		public MessageBoxes( Form owner, string caption ) {

			this.owner = owner;
			this.caption = caption;
		}

		/// <summary>
		/// Diese Methode zeigt ein MessageBox mit einem Standart-Alarm-Icon mit
		/// übergegebener Nachricht an
		/// </summary>
		/// <param name="component">
		/// 	Das zu loggendene Object, welches an
		/// 	Console.Out geloggt wird
		/// </param>
		/// <param name="msg">Anzugezeigende Nachricht</param>
		/// <date>19.11.09</date>

		public void LogAlert( object component, string msg ) {

			// The message is logged before the box appears, so the entry exists while the modal
			// box blocks this thread. If logging throws, no box is shown.
			Log.Out.WriteLine( component, msg );

			ShowAlert( msg );
		}

        /// <summary>
        /// Diese Methode zeigt ein MessageBox mit einem Standart-Alarm-Icon mit
        /// übergegebener Nachricht an
        /// </summary>
        /// <param name="owner">
        ///     Das Fenster welches den Dialog modal aufruft
        ///     </param>
        /// <param name="component">
        /// 	Das zu loggendene Object, welches an
        /// 	Console.Out geloggt wird
        /// </param>
        /// <param name="msg">Anzugezeigende Nachricht</param>

        public void LogAlert(IWin32Window owner, object component, string msg)
        {

            Log.Out.WriteLine(component, msg);

            // The owner passed in takes precedence over the stored owner for this call only.
            // caption still comes from the constructor.
            ShowAlert(owner, msg);
        }
        /// <summary>
		/// Diese Methode zeigt ein MessageBox mit einem Standart-Alarm-Icon mit
		/// übergegebener Nachricht an
		/// </summary>
		/// <param name="msg">Anzugezeigende Nachricht</param>
		/// <date>19.11.09</date>

		public void ShowAlert( string msg ) {

			// MessageBoxIcon.Hand is the same value as MessageBoxIcon.Error and
			// MessageBoxIcon.Stop.
			MessageBox.Show(owner, msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}


        /// <summary>
        /// Diese Methode zeigt ein MessageBox mit einem Standart-Alarm-Icon mit
        /// übergegebener Nachricht an
        /// </summary>
        /// <param name="owner">Das Fenster welches den Dialog modal aufruft</param>
        /// <param name="msg">Anzugezeigende Nachricht</param>
        /// <date>19.11.09</date>

        public void ShowAlert( IWin32Window owner, string msg)
        {

            MessageBox.Show( owner, msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand );
        }

        /// <summary>
		/// Diese Methode zeigt ein MessageBox mit einem Standart-Warn-Icon mit
		/// übergegebener Nachricht an
		/// </summary>
		/// <param name="component">
		/// 	Das zu loggendene Object, welches an
		/// 	Console.Out geloggt wird
		/// </param>
		/// <param name="msg">Anzugezeigende Nachricht</param>
		/// <date>19.11.09</date>

		public void LogWarning( object component, string msg ) {

			Log.Out.WriteLine( component, msg );

			ShowWarning( msg );
		}


        /// <summary>
        ///  Diese Methode zeigt ein MessageBox mit einem Standart-Warn-Icon mit
        /// übergegebener Nachricht an
        /// </summary>
        /// <param name="msg">Anzugezeigende Nachricht</param>
        /// <date>19.11.09</date>
        public DialogResult LogWarning( MessageBoxButtons buttons, object component, string msg)
        {
            // The message is logged whatever button the user later presses.
            Log.Out.WriteLine(component, msg);

            // Returns the button pressed, so the caller can act on the answer after logging.
            return ShowWarning(buttons, msg);
        }
		/// <summary>
		/// Diese Methode zeigt ein MessageBox mit einem Standart-Warn-Icon mit
		/// übergegebener Nachricht an
		/// </summary>
		/// <param name="msg">Anzugezeigende Nachricht</param>
		/// <date>19.11.09</date>

		public void ShowWarning( string msg ) {

            MessageBox.Show(owner, msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}


        /// <summary>
        /// Diese Methode zeigt ein MessageBox mit einem Standart-Warn-Icon mit
        /// übergegebener Nachricht an
        /// </summary>
        /// <param name="owner">Das Fenster welches den Dialog modal aufruft</param>
        /// <param name="msg">Anzugezeigende Nachricht</param>
        /// <date>19.11.09</date>

        public void ShowWarning( IWin32Window owner, string msg)
        {

            MessageBox.Show( owner, msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning );
        }

        /// <summary>
        /// Diese Methode zeigt ein MessageBox mit einem Standart-Warn-Icon mit
        /// übergegebener Nachricht an
        /// </summary>
        /// <param name="buttons">Anzuzeigende Schaltflächen</param>
        /// <param name="msg">Anzugezeigende Nachricht</param>
        public DialogResult ShowWarning( MessageBoxButtons buttons, string msg )
        {

            // The caller picks the buttons, and the result is one of theirs. For example, OKCancel
            // yields OK or Cancel.
            return MessageBox.Show( owner, msg, caption, buttons, MessageBoxIcon.Warning );
        }

        /// <summary>
		/// Diese Methode zeigt ein MessageBox mit einem Standart-Informartion-Icon mit
		/// übergegebener Nachricht an
		/// </summary>
		/// <param name="component">
		/// 	Das zu loggendene Object, welches an
		/// 	Console.Out geloggt wird
		/// </param>
		/// <param name="msg">Anzugezeigende Nachricht</param>
		/// <date>19.11.09</date>
		public void LogInfo( object component, string msg ) {

			Log.Out.WriteLine( component, msg );

			ShowInfo( msg );
		}

		/// <summary>
		/// Diese Methode zeigt ein MessageBox mit einem Standart-Informartion-Icon mit
		/// übergegebener Nachricht an
		/// </summary>
		/// <param name="msg">Anzugezeigende Nachricht</param>
		/// <date>19.11.09</date>

		public void ShowInfo( string msg ) {

			// MessageBoxIcon.Asterisk is the same value as MessageBoxIcon.Information.
			MessageBox.Show(owner, msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }


        /// <summary>
        /// Diese Methode zeigt ein MessageBox mit einem Standart-Informartion-Icon mit
        /// übergegebener Nachricht an
        /// </summary>
        /// <param name="owner">Das Fenster welches den Dialog modal aufruft</param>
        /// <param name="msg">Anzugezeigende Nachricht</param>
        /// <date>19.11.09</date>

        public void ShowInfo( IWin32Window owner, string msg)
        {

            MessageBox.Show( owner, msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
        }

        /// <summary>
        /// Diese Message zeigt ein MessageBox mit Standart Fragezeichen Icon mit Ja / Nein Schaltflächen
        /// </summary>
        /// <param name="msg">Anzuzeigende Nachricht</param>
        public DialogResult ShowQuestion(string msg) {
            // This is the only overload that checks the stored owner. A null or disposed owner is
            // replaced by no owner, and every other overload passes its owner unchecked.
            if (owner == null || owner.IsDisposed) {
                return MessageBox.Show(null, msg, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            } else {
                return MessageBox.Show(owner, msg, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }
		}

        /// <summary>
        /// Diese Methode zeigt ein MessageBox mit Standart Fragezeichen Icon mit Ja / Nein Schaltflächen
        /// </summary>
        /// <param name="owner">Das Fenster welches den Dialog modal aufruft</param>
        /// <param name="msg">Anzugezeigende Nachricht</param>
        /// <date>19.11.09</date>
        public DialogResult ShowQuestion( IWin32Window owner, string msg ) {

			return MessageBox.Show( owner, msg, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question );
        }

        /// <summary>
        /// Diese Methode zeigt ein MessageBox mit Standart Fragezeichen Icon mit Ja / Nein / Abbrechen Schaltflächen
        /// </summary>
        /// <param name="msg">Anzugezeigende Nachricht</param>
        public DialogResult ShowQuestionCancelOption(string msg)
        {

            // With YesNoCancel, closing the box with Esc or the close button also returns Cancel.
            // Callers must treat that the same as pressing Abbrechen.
            return MessageBox.Show(owner, msg, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Diese Methode zeigt ein MessageBox mit Standart Fragezeichen Icon mit Ja / Nein / Abbrechen Schaltflächen
        /// </summary>
        /// <param name="owner">Das Fenster welches den Dialog modal aufruft</param>
        /// <param name="msg">Anzugezeigende Nachricht</param>
        /// <date>19.11.09</date>
        public DialogResult ShowQuestionCancelOption(IWin32Window owner, string msg)
        {

            return MessageBox.Show(owner, msg, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Diese Methode zeigt ein MessageBox mit übergebenem Icon mit Ja / Nein Schaltflächen
        /// </summary>
        /// <param name="msg">Anzugezeigende Nachricht</param>
        /// <param name="icon">Anzuzeigendes Icon</param>
        /// <date>19.11.09</date>
        public DialogResult ShowQuestion(string msg, MessageBoxIcon icon) {

            // The buttons stay fixed at YesNo, and only the icon varies. The result is therefore
            // always Yes or No.
            return MessageBox.Show(owner, msg, caption, MessageBoxButtons.YesNo, icon);
        }

        /// <summary>
        /// Diese Methode zeigt ein MessageBox mit übergebenem Icon mit Ja / Nein Schaltflächen
        /// </summary>
        /// <param name="owner">Das Fenster welches den Dialog modal aufruft</param>
        /// <param name="msg">Anzugezeigende Nachricht</param>
        /// <param name="icon">Anzuzeigendes Icon</param>
        /// <date>19.11.09</date>
        public DialogResult ShowQuestion(IWin32Window owner, string msg, MessageBoxIcon icon) {

            return MessageBox.Show(owner, msg, caption, MessageBoxButtons.YesNo, icon);
        }
    }
}
