/*
 * Fills the window's slider with eight sample items titled "Picture 1" to "Picture 8", all sharing
 * one placeholder image packed into the application.
 */
namespace SmoothSlider.Example
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;

    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            // This must run first, since it creates the slider field set below.
            InitializeComponent();
            var placeholder = new Uri("pack://application:,,,/placeholder.png");
            slider.Items = new ObservableCollection<SliderItem>(
                Enumerable.Range(1, 8).Select(i => new SliderItem { Title = "Picture " + i, ImageUrl = placeholder }));
        }
    }
}
