// Stand-in for the Xceed WPF toolkit's PropertyGrid: lists the public read-write properties of
// SelectedObject, grouped by Category in CategoryOrder, then by PropertyOrder, labelled by
// DisplayName with Description as the tooltip, each with an editor bound two way to the property.
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Xceed.Wpf.Toolkit.PropertyGrid.Attributes;

namespace Xceed.Wpf.Toolkit.PropertyGrid
{
    public class PropertyGrid : UserControl
    {
        public static readonly DependencyProperty SelectedObjectProperty = DependencyProperty.Register(
            nameof(SelectedObject), typeof(object), typeof(PropertyGrid),
            new PropertyMetadata(null, (d, e) => ((PropertyGrid)d).Build(e.NewValue)));

        public object SelectedObject
        {
            get => GetValue(SelectedObjectProperty);
            set => SetValue(SelectedObjectProperty, value);
        }

        private void Build(object source)
        {
            var panel = new StackPanel { Margin = new Thickness(4) };
            Content = new ScrollViewer { Content = panel, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
            if (source == null)
                return;

            var type = source.GetType();
            var categoryOrder = type.GetCustomAttributes<CategoryOrderAttribute>()
                .ToDictionary(a => a.Name, a => a.Order);
            // Properties marked Browsable(false) are listed here too, unlike the Xceed grid, which
            // hides them.
            var groups = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetSetMethod() != null && p.GetIndexParameters().Length == 0)
                .GroupBy(p => p.GetCustomAttribute<CategoryAttribute>()?.Category ?? CategoryAttribute.Default.Category)
                .OrderBy(g => categoryOrder.TryGetValue(g.Key, out int order) ? order : int.MaxValue);
            foreach (var group in groups)
            {
                panel.Children.Add(new TextBlock { Text = group.Key, FontWeight = FontWeights.Bold, Margin = new Thickness(0, 6, 0, 2) });
                foreach (var property in group.OrderBy(p => p.GetCustomAttribute<PropertyOrderAttribute>()?.Order ?? int.MaxValue))
                    panel.Children.Add(Row(source, property));
            }
        }

        private static Grid Row(object source, PropertyInfo property)
        {
            var row = new Grid { Margin = new Thickness(0, 1, 0, 1) };
            row.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(160) });
            row.ColumnDefinitions.Add(new ColumnDefinition());
            string description = property.GetCustomAttribute<DescriptionAttribute>()?.Description;
            if (!string.IsNullOrEmpty(description))
                row.ToolTip = description;

            var label = new TextBlock
            {
                Text = property.GetCustomAttribute<DisplayNameAttribute>()?.DisplayName ?? property.Name,
                VerticalAlignment = VerticalAlignment.Center,
            };
            row.Children.Add(label);

            var binding = new Binding(property.Name) { Source = source, Mode = BindingMode.TwoWay };
            FrameworkElement editor;
            if (property.PropertyType == typeof(bool))
            {
                editor = new CheckBox { VerticalAlignment = VerticalAlignment.Center };
                editor.SetBinding(CheckBox.IsCheckedProperty, binding);
            }
            else if (property.PropertyType.IsEnum)
            {
                editor = new ComboBox { ItemsSource = Enum.GetValues(property.PropertyType) };
                editor.SetBinding(ComboBox.SelectedItemProperty, binding);
            }
            else
            {
                // Numbers and every other type get a plain TextBox, where the Xceed grid picks
                // typed editors such as numeric up-downs.
                editor = new TextBox();
                editor.SetBinding(TextBox.TextProperty, binding);
            }
            Grid.SetColumn(editor, 1);
            row.Children.Add(editor);
            return row;
        }
    }
}
