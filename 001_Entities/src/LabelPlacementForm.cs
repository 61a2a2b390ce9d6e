/*
 * Lists the drawing's label styles, point styles, point groups and blocks through the plug-in's
 * Get methods, lays each control out beside its caption, and wires each button to a Start method.
 * Every button reads the controls only when it is clicked, so the values passed are whatever the
 * user has set at that moment. The form keeps one plug-in instance for all these calls, and
 * because a user close only hides the form, that instance and the entered values survive until the
 * form is shown again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RenmeFen.CivilStationOffsetTools.Entities;

/// <summary>
/// The label placement form: the label text, the placement type, the offset and the increment, and
/// the drawing's station-offset label styles, point styles, point groups and blocks. Each button
/// starts one kind of labeling through the plug-in's Start methods. Closing the form hides it, so
/// the command can show it again.
/// </summary>
public class LabelPlacementForm : Form
{
    private readonly StationOffsetPlugin plugin = new StationOffsetPlugin();

    private readonly TextBox labelText = new TextBox { Name = "labelText", Width = 220 };
    private readonly ComboBox placementType = new ComboBox { Name = "placementType", Width = 220, DropDownStyle = ComboBoxStyle.DropDownList };
    /// <summary>
    /// NumericUpDown keeps its default Minimum of 0, so offset and increment both range from 0 to
    /// 1000000 and show two decimals.
    /// </summary>
    private readonly NumericUpDown offset = new NumericUpDown { Name = "offset", DecimalPlaces = 2, Maximum = 1000000 };
    private readonly NumericUpDown increment = new NumericUpDown { Name = "increment", DecimalPlaces = 2, Maximum = 1000000 };
    private readonly ComboBox labelStyles = new ComboBox { Name = "labelStyles", Width = 220, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "LabelDescription" };
    private readonly CheckedListBox pointStyles = new CheckedListBox { Name = "pointStyles", Width = 220, DisplayMember = "CogoPointStyleDescription" };
    private readonly CheckedListBox pointGroups = new CheckedListBox { Name = "pointGroups", Width = 220, DisplayMember = "CogoPointGroupDescription" };
    private readonly CheckedListBox blockStyles = new CheckedListBox { Name = "blockStyles", Width = 220, DisplayMember = "BlockStyleDescription" };

    public LabelPlacementForm()
    {
        Text = "Station Offset Labels";
        AutoSize = true;
        AutoSizeMode = AutoSizeMode.GrowAndShrink;

        // Index 0 is selected at once so that Placement always has an item to cast; unboxing a
        // null SelectedItem into the enum would throw.
        placementType.Items.AddRange(Enum.GetValues(typeof(ZALDETIALabelPlacementType)).Cast<object>().ToArray());
        placementType.SelectedIndex = 0;
        Fill(labelStyles.Items, plugin.GetLabelStyles());
        // The guard is needed because setting SelectedIndex to 0 on an empty ComboBox throws
        // ArgumentOutOfRangeException.
        if (labelStyles.Items.Count > 0)
            labelStyles.SelectedIndex = 0;
        Fill(pointStyles.Items, plugin.GetPointStyles());
        Fill(pointGroups.Items, plugin.GetPointGroups());
        Fill(blockStyles.Items, plugin.GetBlockStyles());

        // With two columns, controls added in order fill each row left to right, so each caption
        // and its control share a row.
        var fields = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill };
        AddRow(fields, "Label text", labelText);
        AddRow(fields, "Placement", placementType);
        AddRow(fields, "Offset", offset);
        AddRow(fields, "Increment", increment);
        AddRow(fields, "Label style", labelStyles);
        AddRow(fields, "Point styles", pointStyles);
        AddRow(fields, "Point groups", pointGroups);
        AddRow(fields, "Blocks", blockStyles);

        var buttons = new FlowLayoutPanel { AutoSize = true, Dock = DockStyle.Bottom };
        // These lambdas capture the controls rather than their values, so each click reads the
        // current text, placement, offset and increment.
        AddButton(buttons, "Station", () => plugin.StartStationLabeling(labelText.Text, Placement, Offset, increment.Value));
        AddButton(buttons, "Offset", () => plugin.StartOffsetLabeling(labelText.Text, Placement, Offset, increment.Value));
        AddButton(buttons, "Label", () => plugin.StartLabelPlacement(labelText.Text, Placement, Offset, increment.Value));
        // Cast runs on each click and throws InvalidCastException if a checked item is not of the
        // named type, so the Get method must fill the list with that type.
        AddButton(buttons, "Point Styles", () => plugin.StartPointStyleLabeling(labelText.Text, Placement, Offset,
            pointStyles.CheckedItems.Cast<ZALDETIACogoPointStyle>().ToList(), increment.Value));
        AddButton(buttons, "Point Groups", () => plugin.StartPointGroupLabeling(labelText.Text, Placement, Offset,
            pointGroups.CheckedItems.Cast<ZALDETIACogoPointGroup>().ToList(), increment.Value));
        AddButton(buttons, "Blocks", () => plugin.StartBlockStyleLabeling(labelText.Text, Placement, Offset,
            blockStyles.CheckedItems.Cast<ZALDETIABlockStyle>().ToList(), increment.Value));

        Controls.Add(fields);
        Controls.Add(buttons);

        FormClosing += (s, e) =>
        {
            // Only a close by the user is cancelled; a close for another reason, such as the
            // application exiting, still goes ahead.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        };
    }

    private ZALDETIALabelPlacementType Placement
    {
        get { return (ZALDETIALabelPlacementType)placementType.SelectedItem; }
    }

    /// <summary>
    /// The offset is converted from decimal to double here, while the increment is passed on as the
    /// decimal Value.
    /// </summary>
    private double Offset
    {
        get { return (double)offset.Value; }
    }

    /// <summary>
    /// A null list (the drawing has none) leaves the control empty.
    /// </summary>
    private static void Fill<T>(IList items, List<T> values)
    {
        if (values != null)
            foreach (T value in values)
                items.Add(value);
    }

    private static void AddRow(TableLayoutPanel panel, string caption, Control control)
    {
        panel.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
        panel.Controls.Add(control);
    }

    private static void AddButton(FlowLayoutPanel panel, string text, Action start)
    {
        var button = new Button { Text = text, AutoSize = true };
        // The action is stored rather than run, so it executes once per click.
        button.Click += (s, e) => start();
        panel.Controls.Add(button);
    }
}
