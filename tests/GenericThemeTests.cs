/*
 * Checks that the library ships the slider control's style, in two steps. First it confirms the
 * compiled theme is among the assembly's embedded resources. Then it reads Generic.xaml from the
 * test's base directory to check that the SliderControl template names its expected parts and
 * bindings.
 */
namespace SmoothSlider.Tests
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Linq;
    using System.Resources;
    using System.Xml.Linq;
    using Xunit;

    public class GenericThemeTests
    {
        [Fact]
        public void TheLibraryShipsTheSliderControlStyleWithTheTemplatePartsItTakes()
        {
            // WPF compiles XAML into BAML inside the assembly's g.resources, keyed by lower-case
            // path, so the theme appears as themes/generic.baml.
            using (var stream = typeof(SliderItem).Assembly.GetManifestResourceStream("SmoothSlider.g.resources"))
            using (var reader = new ResourceReader(stream))
            {
                Assert.Contains("themes/generic.baml", reader.Cast<DictionaryEntry>().Select(entry => (string)entry.Key));
            }

            XNamespace presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
            XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";
            // Single fails the test when there is no SliderControl template or more than one, and
            // TargetType is matched as raw attribute text.
            var template = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Generic.xaml"))
                .Descendants(presentation + "ControlTemplate")
                .Single(element => (string)element.Attribute("TargetType") == "{x:Type local:SliderControl}");
            // Maps each x:Name to its element type; ToDictionary throws if two elements share a
            // name.
            var parts = template.Descendants()
                .Where(element => element.Attribute(x + "Name") != null)
                .ToDictionary(element => (string)element.Attribute(x + "Name"), element => element.Name.LocalName);

            Assert.Equal("ListBox", parts["HorizontalListbox"]);
            Assert.Equal("Path", parts["btnNext"]);
            Assert.Equal("Path", parts["btnPrevious"]);

            // The control leaves its DataContext to the page, so the ListBox takes Items from the control itself
            var listBox = template.Descendants(presentation + "ListBox").Single();
            // These are literal string comparisons, so reformatting the binding text in XAML
            // breaks the test.
            Assert.Equal("{Binding Items, RelativeSource={RelativeSource TemplatedParent}}", (string)listBox.Attribute("ItemsSource"));
            Assert.Equal("{Binding ListBoxDataTemplate, RelativeSource={RelativeSource TemplatedParent}}", (string)listBox.Attribute("ItemTemplate"));
        }
    }
}
