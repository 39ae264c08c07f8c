/*
 * A Panel that lets outside code raise its MouseClick event, logging the button to the console.
 */
using System;
using System.Windows.Forms;

namespace de.allalia.Certification.Components {
    class MousePanel : Panel {
        public MousePanel() {
           
        }
        public void fireOnMouseClick(MouseEventArgs e) {
            Console.WriteLine("E: "+ e.Button.ToString());
            // OnMouseClick is protected; this public method exposes it to other classes.
            this.OnMouseClick(e);
        }
    }
}
