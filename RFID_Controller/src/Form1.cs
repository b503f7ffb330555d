/*
 * Shows an RFID reader's connection details and current tag in a window, and lets the user switch
 * its antenna, LED and two outputs. On load it creates the reader object, subscribes to its
 * attach, detach, tag and tag-lost events, then opens it. On closing it unsubscribes the same four
 * handlers and closes the reader. Each event handler first re-dispatches itself to the UI thread
 * before touching any control. Each checkbox click writes that checkbox's new state straight to
 * the reader.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RFID_Controller
{
	public class Form1 : Form
	{
		private System.ComponentModel.IContainer components;
		private Label outputsLabel;
		private Label versionLabel;
		private Label serialLabel;
		private Label attachedLabel;
		private TextBox tagTextBox;
		private Label tagLabel;
		private CheckBox ledCheckBox;
		private CheckBox output0CheckBox;
		private CheckBox output1CheckBox;
		private CheckBox antennaCheckBox;
		/// <summary>
		/// Stays null until Form1_Load runs; the click and closing handlers use it without a null
		/// check.
		/// </summary>
		private Jalvavans.RFID rfid = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.outputsLabel = new System.Windows.Forms.Label();
			this.versionLabel = new System.Windows.Forms.Label();
			this.serialLabel = new System.Windows.Forms.Label();
			this.attachedLabel = new System.Windows.Forms.Label();
			this.tagTextBox = new System.Windows.Forms.TextBox();
			this.tagLabel = new System.Windows.Forms.Label();
			this.ledCheckBox = new System.Windows.Forms.CheckBox();
			this.output0CheckBox = new System.Windows.Forms.CheckBox();
			this.output1CheckBox = new System.Windows.Forms.CheckBox();
			this.antennaCheckBox = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// outputsLabel
			// 
			this.outputsLabel.Location = new System.Drawing.Point(210, 33);
			this.outputsLabel.Name = "outputsLabel";
			this.outputsLabel.Size = new System.Drawing.Size(108, 19);
			this.outputsLabel.Text = "Outputs:";
			// 
			// versionLabel
			// 
			this.versionLabel.Location = new System.Drawing.Point(112, 39);
			this.versionLabel.Name = "versionLabel";
			this.versionLabel.Size = new System.Drawing.Size(92, 13);
			this.versionLabel.Text = "Version:";
			// 
			// serialLabel
			// 
			this.serialLabel.Location = new System.Drawing.Point(112, 26);
			this.serialLabel.Name = "serialLabel";
			this.serialLabel.Size = new System.Drawing.Size(92, 13);
			this.serialLabel.Text = "Serial:";
			// 
			// attachedLabel
			// 
			this.attachedLabel.Location = new System.Drawing.Point(112, 13);
			this.attachedLabel.Name = "attachedLabel";
			this.attachedLabel.Size = new System.Drawing.Size(206, 16);
			this.attachedLabel.Text = "Not Attached";
			// 
			// tagTextBox
			// 
			this.tagTextBox.Location = new System.Drawing.Point(150, 67);
			this.tagTextBox.Name = "tagTextBox";
			this.tagTextBox.Size = new System.Drawing.Size(168, 23);
			this.tagTextBox.TabIndex = 15;
			// 
			// tagLabel
			// 
			this.tagLabel.Location = new System.Drawing.Point(112, 71);
			this.tagLabel.Name = "tagLabel";
			this.tagLabel.Size = new System.Drawing.Size(32, 13);
			this.tagLabel.Text = "TAG:";
			// 
			// ledCheckBox
			// 
			this.ledCheckBox.Location = new System.Drawing.Point(12, 35);
			this.ledCheckBox.Name = "ledCheckBox";
			this.ledCheckBox.Size = new System.Drawing.Size(67, 17);
			this.ledCheckBox.TabIndex = 14;
			this.ledCheckBox.Text = "LED";
			this.ledCheckBox.Click += new System.EventHandler(this.ledCheckBox_Click);
			// 
			// output0CheckBox
			// 
			this.output0CheckBox.Location = new System.Drawing.Point(12, 58);
			this.output0CheckBox.Name = "output0CheckBox";
			this.output0CheckBox.Size = new System.Drawing.Size(94, 17);
			this.output0CheckBox.TabIndex = 11;
			this.output0CheckBox.Text = "Output 0";
			this.output0CheckBox.Click += new System.EventHandler(this.output0CheckBox_Click);
			// 
			// output1CheckBox
			// 
			this.output1CheckBox.Location = new System.Drawing.Point(12, 81);
			this.output1CheckBox.Name = "output1CheckBox";
			this.output1CheckBox.Size = new System.Drawing.Size(85, 20);
			this.output1CheckBox.TabIndex = 9;
			this.output1CheckBox.Text = "Output 1";
			this.output1CheckBox.Click += new System.EventHandler(this.output1CheckBox_Click);
			// 
			// antennaCheckBox
			// 
			this.antennaCheckBox.Location = new System.Drawing.Point(12, 12);
			this.antennaCheckBox.Name = "antennaCheckBox";
			this.antennaCheckBox.Size = new System.Drawing.Size(94, 17);
			this.antennaCheckBox.TabIndex = 7;
			this.antennaCheckBox.Text = "Antenna";
			this.antennaCheckBox.Click += new System.EventHandler(this.antennaCheckBox_Click);
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(331, 111);
			this.Controls.Add(this.outputsLabel);
			this.Controls.Add(this.versionLabel);
			this.Controls.Add(this.serialLabel);
			this.Controls.Add(this.attachedLabel);
			this.Controls.Add(this.tagTextBox);
			this.Controls.Add(this.tagLabel);
			this.Controls.Add(this.ledCheckBox);
			this.Controls.Add(this.output0CheckBox);
			this.Controls.Add(this.output1CheckBox);
			this.Controls.Add(this.antennaCheckBox);
			this.Name = "Form1";
			this.Text = "Form1";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
			this.ResumeLayout(false);
		}
		public Form1()
		{
			InitializeComponent();
		}
		private void Form1_Load(object sender, EventArgs e)
		{
			//Instantiate the Jalvavan object
			rfid = new Jalvavans.RFID();

			//Hook the event handlers
			rfid.Attach += new Jalvavans.Events.AttachEventHandler(rfid_Attach);
			// Subscribing before open() means an attach raised during opening already has a
			// handler.
			rfid.Detach += new Jalvavans.Events.DetachEventHandler(rfid_Detach);
			rfid.Tag += new Jalvavans.Events.TagEventHandler(rfid_Tag);
			rfid.TagLost += new Jalvavans.Events.TagEventHandler(rfid_TagLost);

			//Open the RFID object for device connections
			rfid.open();
		}

		private void Form1_FormClosing(object sender, FormClosingEventArgs e)
		{
			//Unhook the event handlers, so no event reaches the closed form
			rfid.Attach -= new Jalvavans.Events.AttachEventHandler(rfid_Attach);
			rfid.Detach -= new Jalvavans.Events.DetachEventHandler(rfid_Detach);
			rfid.Tag -= new Jalvavans.Events.TagEventHandler(rfid_Tag);
			rfid.TagLost -= new Jalvavans.Events.TagEventHandler(rfid_TagLost);

			//Close the RFID object's device connections
			rfid.close();
		}

		//Event Handlers

		void rfid_TagLost(object sender, Jalvavans.Events.TagEventArgs e)
		{
			// When the event arrives on a non-UI thread, Invoke re-runs this same handler
			// synchronously on the UI thread with the original arguments, and that second call
			// takes the else branch.
			if (this.InvokeRequired)
				this.Invoke(new Jalvavans.Events.TagEventHandler(rfid_TagLost), new object[] { sender, e });
			else
			{
				tagTextBox.Text = "";
			}
		}

		void rfid_Tag(object sender, Jalvavans.Events.TagEventArgs e)
		{
			if (this.InvokeRequired)
				this.Invoke(new Jalvavans.Events.TagEventHandler(rfid_Tag), new object[] { sender, e });
			else
			{
				tagTextBox.Text = e.Tag;
			}
		}

		//detach event handler...show that no RFID jalvavan is attached
		void rfid_Detach(object sender, Jalvavans.Events.DetachEventArgs e)
		{
			if (this.InvokeRequired)
				this.Invoke(new Jalvavans.Events.DetachEventHandler(rfid_Detach), new object[] { sender, e });
			else
			{
				attachedLabel.Text = "Not Attached";
			}
		}


		//attach event handler...display the serial number of the attached RFID jalvavan to the screen
		void rfid_Attach(object sender, Jalvavans.Events.AttachEventArgs e)
		{
			if (this.InvokeRequired)
				this.Invoke(new Jalvavans.Events.AttachEventHandler(rfid_Attach), new object[] { sender, e });
			else
			{
				// This local shadows the field, so the labels describe whichever reader raised the
				// event.
				Jalvavans.RFID rfid = (Jalvavans.RFID)sender;

				attachedLabel.Text = "Attached: " + rfid.Name;
				serialLabel.Text = " Serial: " + rfid.SerialNumber;
				versionLabel.Text = " Version: " + rfid.Version;

				// Shows the size of the outputs collection, while only indexes 0 and 1 are wired
				// to checkboxes.
				outputsLabel.Text = "Outputs: " + rfid.outputs.Count;
			}
		}

		//Display events
		private void antennaCheckBox_Click(object sender, EventArgs e)
		{
			//switch state
			rfid.Antenna = antennaCheckBox.Checked;
		}

		private void ledCheckBox_Click(object sender, EventArgs e)
		{
			//switch state
			rfid.LED = ledCheckBox.Checked;
		}

		private void output0CheckBox_Click(object sender, EventArgs e)
		{
			// Click fires after the checkbox has toggled, so Checked already holds the state to
			// send.
			rfid.outputs[0] = output0CheckBox.Checked;
		}

		private void output1CheckBox_Click(object sender, EventArgs e)
		{
			rfid.outputs[1] = output1CheckBox.Checked;
		}


	}
}
