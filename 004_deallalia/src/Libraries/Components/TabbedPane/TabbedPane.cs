/*
 * A tab strip control: a row of GradientButtons in the top panel pTabs selects which content
 * control, docked in pContents, is visible. The tabs table maps each tab name, which is also the
 * button text, to its content, so names act as keys. The designer button btTab serves as the first
 * tab, and every later button is placed one slot to the right of the last control in pTabs.
 * Clicking a button hides all content, shows the chosen one and raises TabChanged. The active tab
 * is never stored; ActiveTab derives it from which content is visible.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using de.allalia.Libraries.Components.Gradient;

namespace de.allalia.Libraries.Components.TabbedPane
{
public class TabbedPane : System.Windows.Forms.UserControl
{
	private Panel pTabs;
	private GradientButton btTab;
	private Panel pContents;

	public delegate void TabChangedEventHandler(object sender, EventArgs e);
	/// <summary>
	/// Raised only from Tab_Click when the visible content actually changes; adding the first tab
	/// does not raise it.
	/// </summary>
	public event TabChangedEventHandler TabChanged;
	
	protected void OnTabChanged(EventArgs e)
	{
		if(TabChanged != null)
			TabChanged(this, e);
	}

	/// <summary>
	/// Colour given to buttons created later by AddTab; read from btTab in the constructor and
	/// replaced by the TabColor setter.
	/// </summary>
	Color color;
	public Color TabColor
	{
		get
		{
			return btTab.GradientColorActive;
		}
		set
		{
			foreach(GradientButton button in buttonGroup.Buttons)
			{
				color = value;
				button.GradientColorActive = color;
				button.GradientColorTwo = color;
			}
		}
	}
	
	/// <summary>
	/// Holds btTab plus every button AddTab creates; RemoveTab never takes btTab out of it.
	/// </summary>
	GradientButtonGroup buttonGroup;
	Hashtable tabs;

	/// <summary>
	/// The colour can only be read after InitializeComponent has created btTab.
	/// </summary>
	public TabbedPane()
	{
		InitializeComponent();
		color = btTab.GradientColorActive;
		tabs = new Hashtable();
		buttonGroup = new GradientButtonGroup();
		buttonGroup.Add(btTab);
	}

	/// <summary>
	/// Adds a new Tab and the corresponding Control to the Pane.
	/// </summary>
	/// <param name="name">Name of the Tab</param>
	/// <param name="content">Control which will be displayed, if this tab was choosen.</param>
	public void AddTab(string name, Control content)
	{
		// With no tabs left, btTab is revealed and reused, and its content starts visible;
		// contents added later start hidden.
		if (tabs.Count == 0)
		{
			btTab.Text = name;
			btTab.Visible = true;
			content.Visible = true;
		}
		else
		{
			Control last = pTabs.Controls[pTabs.Controls.Count - 1];
			// Slot index from the last button's left edge. Example with width 90: btTab at x 3
			// gives (3-2)/92+1 = 1, so the new button goes to x (1+1)*2+1*90 = 94; next time
			// (94-2)/92+1 = 2 gives x 186.
			int pos = (last.Left - 2) / (btTab.Width + 2) + 1;
			GradientButton button = new GradientButton();
			button.GradientColorActive = color;
			button.GradientColorTwo = color;
			button.Text = name;
			button.BackColor = btTab.BackColor;
			button.FlatStyle = btTab.FlatStyle;
			button.Size = btTab.Size;
			button.Location = new Point((pos + 1) * 2 + pos * btTab.Width, btTab.Location.Y);
			button.Click += new System.EventHandler(Tab_Click);
			buttonGroup.Add(button);
			pTabs.Controls.Add(button);
			content.Visible = false;
		}
		
		content.Dock = DockStyle.Fill;
		// The indexer silently replaces content already stored under the same name.
		tabs[name] = content;
		pContents.Controls.Add(content);
	}

	/// <summary>
	/// Removes a Tab
	/// </summary>
	public void RemoveTab(string name)
	{
		GradientButton button = null;
		// Matches on button text; the first button whose text equals the name wins.
		foreach(GradientButton but in pTabs.Controls)
		{
			if(but.Text.Equals(name))
			{
				button = but;
				break;
			}
		}
		
		if(button != null)
		{
			// btTab is hidden and reset instead of disposed, so the next AddTab can reuse it once
			// no tabs are left.
			if(button == btTab)
			{
				btTab.Text = "Tab";
				btTab.Visible = false;
			}
			else
			{
				buttonGroup.Remove(button);
				pTabs.Controls.Remove(button);
				button.Dispose();
			}

			// Content is removed only when a button was found. If the removed content was the
			// visible one, no other tab is shown and ActiveTab returns null.
			Control content = tabs[name] as Control;
			if(content != null)
			{
				content.Visible = false;
				tabs[name] = null;
				tabs.Remove(name);
				pContents.Controls.Remove(content);
			}
		}
	}

	/// <summary>
	/// Activates the Tab with the given name.
	/// </summary>
	/// <param name="name">Name of the Tab which should be activated</param>
	public void SetTab(string name)
	{
		// Unknown names and the already active tab return without doing anything; otherwise
		// PerformClick routes through Tab_Click, so TabChanged fires just as for a user click.
		Control content = tabs[name] as Control;
		if(content != null)
		{
			if(content.Visible)
				return;
		}
		else
			return;
		foreach(GradientButton but in pTabs.Controls)
		{
			if(but.Text.Equals(name))
			{
				but.PerformClick();
				return;
			}
		}
	}
	
	void Tab_Click(object sender, EventArgs e)
	{
		Button clicked=sender as Button;
		// The clicked button's text is the lookup key into tabs.
		Control content = tabs[clicked.Text] as Control;
		if(content.Visible)
			return;
		foreach(Control makeInvisible in tabs.Values)
		{
			makeInvisible.Visible = false;
		}
		content.Visible = true;
		OnTabChanged(new EventArgs());
	}

	public string ActiveTab
	{
		get
		{
			// Returns the first key whose content is visible, or null if none is.
			foreach(string key in tabs.Keys)
			{
				if((tabs[key] as Control).Visible)
					return key;
			}
			return null;
		}
	}

#region Component Designer generated code
private System.ComponentModel.IContainer components;

protected override void Dispose( bool disposing )
{
if( disposing )
{
	if( components != null )
		components.Dispose();
}
base.Dispose( disposing );
}

#region Vom Komponenten-Designer generierter Code
/// <summary>
/// btTab starts hidden with placeholder text and its Click already wired to Tab_Click; AddTab shows
/// it for the first tab.
/// </summary>
private void InitializeComponent()
{
	this.pTabs = new System.Windows.Forms.Panel();
	this.btTab = new de.allalia.Libraries.Components.Gradient.GradientButton();
	this.pContents = new System.Windows.Forms.Panel();
	this.pTabs.SuspendLayout();
	this.SuspendLayout();
	// 
	// pTabs
	// 
	this.pTabs.Controls.Add(this.btTab);
	this.pTabs.Dock = System.Windows.Forms.DockStyle.Top;
	this.pTabs.Location = new System.Drawing.Point(0, 0);
	this.pTabs.Name = "pTabs";
	this.pTabs.Size = new System.Drawing.Size(572, 30);
	this.pTabs.TabIndex = 3;
	// 
	// btTab
	// 
	this.btTab.Active = true;
	this.btTab.BackColor = System.Drawing.Color.White;
	this.btTab.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
	this.btTab.GradientColorActive = System.Drawing.Color.LightSteelBlue;
	this.btTab.GradientColorTwo = System.Drawing.Color.LightSteelBlue;
	this.btTab.Location = new System.Drawing.Point(3, 3);
	this.btTab.Name = "btTab";
	this.btTab.Size = new System.Drawing.Size(90, 24);
	this.btTab.TabIndex = 0;
	this.btTab.Text = "Tab";
	this.btTab.UseVisualStyleBackColor = false;
	this.btTab.Visible = false;
	this.btTab.Click += new System.EventHandler(Tab_Click);
	// 
	// pContents
	// 
	this.pContents.Dock = System.Windows.Forms.DockStyle.Fill;
	this.pContents.Location = new System.Drawing.Point(0, 30);
	this.pContents.Name = "pContents";
	this.pContents.Size = new System.Drawing.Size(572, 411);
	this.pContents.TabIndex = 4;
	// 
	// TabbedPane
	// 
	this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
	this.BackColor = System.Drawing.Color.White;
	this.Controls.Add(this.pContents);
	this.Controls.Add(this.pTabs);
	this.Name = "TabbedPane";
	this.Size = new System.Drawing.Size(572, 441);
	this.pTabs.ResumeLayout(false);
	this.ResumeLayout(false);
	}
#endregion
#endregion

}
}
