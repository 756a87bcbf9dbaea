/*
 * Lets the user pick recipients. A group combo box filters the contacts shown in List1, and the
 * selected contacts are copied into List2, which the envelope window reads as its print list. The
 * all entry, tagged "0", reloads every contact; any other entry loads that group's contacts
 * through Personal.PersonalList. When IsEmail is set, both loads drop contacts whose email is
 * empty. Each item carries the contact id as a string Tag, and Add uses it to keep List2 free of
 * duplicates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WinAddress5.Class;

namespace WinAddress5.Post;

public partial class PageNameList
{
    /// <summary>
    /// Read on every reload, so a change takes effect at the next group selection.
    /// </summary>
    public bool IsEmail;
    public PageNameList()
    {
        InitializeComponent();
        Captions();
    }

    private void Page_Loaded(object sender, RoutedEventArgs e)
    {
        GrupListele();
    }
    private void Captions()
    {
        lblGroup.Text = Languages.Resource.group;
    }
    private void GrupListele()
    {
        // Clearing first stops repeated Loaded events, such as navigating back to this page, from
        // adding the groups twice.
        cbGroup.Items.Clear();

        DataTable data = Class.Listeler.GetElementList("tbGroup");
        var item = new ComboBoxItem
        {
            Content = Languages.Resource.all,
            Tag = "0"
        };
        cbGroup.Items.Add(item);
        foreach (DataRow r in data.Rows)
        {
            item = new ComboBoxItem
            {
                Content = r["name"],
                Tag = r["id"].ToString()
            };
            cbGroup.Items.Add(item);
        }
        // Selecting index 0 raises SelectionChanged, which fills List1 with all contacts, so no
        // separate first load is needed.
        cbGroup.SelectedIndex = 0;
    }
    private void List1Listele()
    {
        List1.Items.Clear();
        DataTable data = Personal.PersonalList();
        if (IsEmail)
        {
            //fullemail varsa
            var a = data.AsEnumerable().Where(row => row["email"].ToString() != "");
            // CopyToDataTable throws on an empty sequence. An empty filter result therefore falls
            // back to Clone, which keeps the columns but has no rows.
            if (a.AsDataView().Count != 0)
                data = a.CopyToDataTable();
            else
                data = data.Clone();
        }

        ListBoxItem item;

        foreach (DataRow r in data.Rows)
        {
            item = new ListBoxItem
            {
                Content = r["name"],
                Tag = r["id"].ToString()
            };
            List1.Items.Add(item);
        }
        // The view sorts by Content, so the row order returned by the query does not matter.
        List1.Items.SortDescriptions.Add(new SortDescription("Content", ListSortDirection.Ascending));
    }
    private void cbGroup_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        ComboBoxItem selectItem = cbGroup.SelectedItem as ComboBoxItem;
        if (selectItem == null)
            return;
        // Tag "0" marks the all entry that GrupListele adds first. Any other tag is a group id and
        // is parsed to int for the p_group filter.
        if (selectItem.Tag.ToString() == "0")
        {
            List1Listele();
            return;
        }
        List1.Items.Clear();
        DataTable data = Personal.PersonalList("p_group", int.Parse(selectItem.Tag.ToString()));

        if (IsEmail)
        {
            //fullemail varsa
            var a = data.AsEnumerable().Where(row => row["email"].ToString() != "");
            if (a.AsDataView().Count != 0)
                data = a.CopyToDataTable();
            else
                data = data.Clone();
        }

        ListBoxItem item;
        foreach (DataRow r in data.Rows)
        {

            item = new ListBoxItem
            {
                Content = r["name"],
                Tag = r["id"].ToString()
            };
            List1.Items.Add(item);
        }
        List1.Items.SortDescriptions.Add(new SortDescription("Content", ListSortDirection.Ascending));
    }
    private void List1_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // The add button follows the selection, so it is offered only while something is selected.
        btnAdd.IsEnabled = List1.SelectedItems.Count != 0;
    }

    private void List_MouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
        // Both lists share this handler, and the sender's Name picks the action, so the control
        // names must match these strings.
        switch ((sender as ListBox).Name)
        {
            case "List1":
                Add();
                break;
            case "List2":
                Remove();
                break;
        }
    }

    private void List2_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        btnRemove.IsEnabled = List2.SelectedItems.Count != 0;
    }

    private void btn_Click(object sender, RoutedEventArgs e)
    {
        switch ((sender as Button).Name)
        {
            case "btnAdd":
                Add();
                break;
            case "btnRemove":
                Remove();
                break;
        }
    }

    private void Add()
    {
        // The tags already in List2 are gathered first, so a contact is copied only once, even
        // across group changes.
        int list2Count = List2.Items.Count;
        List<string> strings = new List<string>();
        for (int i = 0; i < list2Count; i++)
        {
            ListBoxItem item = List2.Items[i] as ListBoxItem;
            strings.Add(item.Tag.ToString());
        }

        int list1Count = List1.SelectedItems.Count;
        for (int i = 0; i < list1Count; i++)
        {
            ListBoxItem item = List1.SelectedItems[i] as ListBoxItem;
            if (strings.IndexOf(item.Tag.ToString()) == -1)
            {
                // A new ListBoxItem is built because a WPF element can have only one logical
                // parent and cannot sit in both lists.
                var copy = new ListBoxItem
                {
                    Content = item.Content,
                    Tag = item.Tag.ToString()
                };
                List2.Items.Add(copy);
            }
        }
        List1.SelectedItems.Clear();
        btnAdd.IsEnabled = false;
        List2.Items.SortDescriptions.Add(new SortDescription("Content", ListSortDirection.Ascending));
    }

    private void Remove()
    {

        // Walking backwards matters because removing an item from Items also drops it from
        // SelectedItems. With three selected, indices 2, 1 and 0 each still point at a live item.
        for (int i = List2.SelectedItems.Count - 1; i > -1; i--)
        {
            ListBoxItem item = List2.SelectedItems[i] as ListBoxItem;
            List2.Items.Remove(item);
        }
        btnRemove.IsEnabled = false;
    }
}
