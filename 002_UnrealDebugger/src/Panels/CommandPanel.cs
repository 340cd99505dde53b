/*
 * A dockable panel with a read-only, time-stamped command log above a text box. Pressing Enter in
 * the box sends its text to UnrealDebuggerIDE.Commands.Execute and clears the box. AddLineToLog
 * appends each log line at the end of the editor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI.Docking;

namespace UnrealDebugger.Panels {
	public class CommandPanel : DockContent { 
		public CommandPanel() {
			InitializeComponent();
			this.textEditorControlCommands.IsReadOnly = true;
		}

		public void AddLineToLog(string line) {
			// The h format is a 12-hour clock with no AM or PM, so 14:07:09 is logged as [2:07:09]
			// followed by two spaces.
			string text = DateTime.Now.ToString("[h:mm:ss]  ") + line + "\n";

			// The editor is writable only around this insert, so the user cannot edit the log.
			this.textEditorControlCommands.IsReadOnly = false;
			// The caret goes to the log's last, empty line first, wherever a click has put it.
			this.textEditorControlCommands.ActiveTextAreaControl.Caret.Line = this.textEditorControlCommands.Document.TotalNumberOfLines - 1;
			this.textEditorControlCommands.ActiveTextAreaControl.Caret.Column = 0;
			this.textEditorControlCommands.ActiveTextAreaControl.TextArea.InsertString(text);
			this.textEditorControlCommands.ActiveTextAreaControl.ScrollToCaret();
			this.textEditorControlCommands.IsReadOnly = true;
		}

		protected override void Dispose(bool disposing) { 
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommandPanel));
			this.textEditorControlCommands = new ICSharpCode.TextEditor.TextEditorControl();
			this.textBoxExecute = new System.Windows.Forms.TextBox();
			this.panelExecuteCommand = new System.Windows.Forms.Panel();
			this.labelExecuteCommand = new System.Windows.Forms.Label();
			this.panelExecuteCommand.SuspendLayout();
			this.SuspendLayout();
			// 
			// textEditorControlCommands
			// 
			this.textEditorControlCommands.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textEditorControlCommands.IsReadOnly = false;
			this.textEditorControlCommands.Location = new System.Drawing.Point(0, 0);
			this.textEditorControlCommands.Name = "textEditorControlCommands";
			this.textEditorControlCommands.Size = new System.Drawing.Size(560, 301);
			this.textEditorControlCommands.TabIndex = 0;
			// 
			// textBoxExecute
			// 
			this.textBoxExecute.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.textBoxExecute.Location = new System.Drawing.Point(0, 25);
			this.textBoxExecute.Name = "textBoxExecute";
			this.textBoxExecute.Size = new System.Drawing.Size(560, 20);
			this.textBoxExecute.TabIndex = 0;
			this.textBoxExecute.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxExecute_KeyDown);
			// 
			// panelExecuteCommand
			// 
			this.panelExecuteCommand.Controls.Add(this.labelExecuteCommand);
			this.panelExecuteCommand.Controls.Add(this.textBoxExecute);
			this.panelExecuteCommand.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelExecuteCommand.Location = new System.Drawing.Point(0, 301);
			this.panelExecuteCommand.Name = "panelExecuteCommand";
			this.panelExecuteCommand.Size = new System.Drawing.Size(560, 45);
			this.panelExecuteCommand.TabIndex = 1;
			// 
			// labelExecuteCommand
			// 
			this.labelExecuteCommand.AutoSize = true;
			this.labelExecuteCommand.Location = new System.Drawing.Point(3, 9);
			this.labelExecuteCommand.Name = "labelExecuteCommand";
			this.labelExecuteCommand.Size = new System.Drawing.Size(99, 13);
			this.labelExecuteCommand.TabIndex = 1;
			this.labelExecuteCommand.Text = "Execute Command:";
			// 
			// CommandPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(560, 346);
			this.Controls.Add(this.textEditorControlCommands);
			this.Controls.Add(this.panelExecuteCommand);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "CommandPanel";
			this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.DockBottom;
			this.Text = "Commands";
			this.panelExecuteCommand.ResumeLayout(false);
			this.panelExecuteCommand.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Any text, including an empty box, is executed when Enter is pressed.
		/// </summary>
		private void textBoxExecute_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Return) {
				UnrealDebuggerIDE.Commands.Execute(this.textBoxExecute.Text);
				this.textBoxExecute.Text = "";
			} 
		}

		private System.ComponentModel.IContainer components = null;

		private ICSharpCode.TextEditor.TextEditorControl textEditorControlCommands;

		private System.Windows.Forms.TextBox textBoxExecute;
		private System.Windows.Forms.Panel panelExecuteCommand;
		private System.Windows.Forms.Label labelExecuteCommand;
	}
}
