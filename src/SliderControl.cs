/*
 * Shows SliderItem objects in a horizontally scrolling ListBox, with two Path shapes from the
 * control template acting as previous and next buttons. When the template is applied, the control
 * finds its parts and hooks mouse, selection and size events. A click moves the list's inner
 * ScrollViewer by a page of whole items, sized from the ListBox's UI Automation scroll pattern.
 * After each move or resize, a button is dimmed with an arrow cursor when no scrolling is left in
 * its direction, and otherwise shown fully with a hand cursor.
 */
namespace SmoothSlider
{
    using System;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Automation.Peers;
    using System.Windows.Automation.Provider;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Shapes;

    public class SliderControl : Control, INotifyPropertyChanged
    {
        /// <summary>
        /// Names of the template parts looked up in GetTemplateChildren; the control's template
        /// must use these exact x:Name values.
        /// </summary>
        private class HorizontalListboxWithNextPreviousTemplateParts
        {

            public const string HorizontalListbox = "HorizontalListbox";
            public const string NextButton = "btnNext";
            public const string PreviousButton = "btnPrevious";
        }


        /// <summary>
        /// Backed by PhotosProperty, which is registered under the name Items, so XAML and bindings
        /// refer to it as Items.
        /// </summary>
        public ObservableCollection<SliderItem> Items
        {
            get { return (ObservableCollection<SliderItem>)GetValue(PhotosProperty); }
            set { SetValue(PhotosProperty, value); }
        }

        public static readonly DependencyProperty PhotosProperty =
          DependencyProperty.Register("Items", typeof(ObservableCollection<SliderItem>),
          typeof(SliderControl), new PropertyMetadata(null, OnItemsChanged));

        /// <summary>
        /// Moves the CollectionChanged subscription from the previous collection to the new one, so
        /// a replaced collection no longer raises the shared static handler; a null on either side
        /// skips that step.
        /// </summary>
        private static void OnItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var newPhotos = (ObservableCollection<SliderItem>)e.NewValue;

            if (e.OldValue != null)
            {
                var oldPhotos = (INotifyCollectionChanged)e.OldValue;
                // Unsubscribe from CollectionChanged on the old collection
                oldPhotos.CollectionChanged -= Items_CollectionChanged;
            }
            if (newPhotos != null)
            {
                newPhotos.CollectionChanged += Items_CollectionChanged;
            }
        }

        private static void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {

        }

        public DataTemplate ListBoxDataTemplate
        {
            get { return (DataTemplate)GetValue(ListBoxDataTemplateProperty); }
            set { SetValue(ListBoxDataTemplateProperty, value); }
        }

        // Using a DependencyProperty as the backing store for ListBoxDataTemplate.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ListBoxDataTemplateProperty =
            DependencyProperty.Register("ListBoxDataTemplate", typeof(DataTemplate), typeof(SliderControl), null);

        public SliderControl()
        {
            // The default style and template come from the theme entry keyed by SliderControl,
            // which is where the named parts live.
            DefaultStyleKey = typeof(SliderControl);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Parts are looked up again each time a template is applied, so the fields point into
            // the current template.
            GetTemplateChildren();
        }


        Path btnPrevious, btnNext;

        private ListBox _listBox;

        /// <summary>
        /// The template is expected to contain both Paths and the ListBox, since the subscriptions
        /// below use the looked-up parts directly.
        /// </summary>
        private void GetTemplateChildren()
        {
            btnPrevious = GetTemplateChild(HorizontalListboxWithNextPreviousTemplateParts.PreviousButton) as Path;
            btnNext = GetTemplateChild(HorizontalListboxWithNextPreviousTemplateParts.NextButton) as Path;
            _listBox = GetTemplateChild(HorizontalListboxWithNextPreviousTemplateParts.HorizontalListbox) as ListBox;
            btnPrevious.MouseLeftButtonUp += new MouseButtonEventHandler(btnPrevious_MouseLeftButtonUp);
            btnNext.MouseLeftButtonUp += new MouseButtonEventHandler(btnNext_MouseLeftButtonUp);
            _listBox.SelectionChanged += new SelectionChangedEventHandler(listBoxitems_SelectionChanged);
            _listBox.SizeChanged += new SizeChangedEventHandler(listBoxitems_SizeChanged);
        }

        void listBoxitems_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // A resize changes how much of the list fits, so the view returns to the start and the
            // buttons are restyled.
            ResetScroll();
        }

        void listBoxitems_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_listBox.SelectedItem != null)
            {
            }
        }

        void btnNext_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ScrollViewer sv;
            var scrollViewers = _listBox.Descendents().OfType<ScrollViewer>();
            IScrollProvider scrollProvider = GetScrollProvider(_listBox);

            if (scrollViewers != null && scrollProvider != null && scrollProvider.HorizontallyScrollable)
            {
                // HorizontalViewSize is the visible share of the content in percent, so this
                // estimates the full content width: a 400-wide ListBox showing 25 percent gives
                // 1600.
                double scrollWidth = _listBox.ActualWidth * 100 / scrollProvider.HorizontalViewSize;
                // Number of whole items that fit in the view, taking all items as equally wide:
                // with 8 items each is 1600 / 8 = 200 wide, so floor(400 / 200) = 2.
                int count = Convert.ToInt32(Math.Floor(_listBox.ActualWidth / (scrollWidth / Items.Count)));
                if (scrollViewers != null)
                {
                    sv = scrollViewers.FirstOrDefault();
                    // One step is that many item widths, 200 * 2 = 400 in the example, so the view
                    // advances by whole items.
                    double scrollValue = scrollWidth / Items.Count * count;
                    // Moves by one step while that stays below the estimated content width,
                    // otherwise jumps to that width, the far end.
                    if (sv.HorizontalOffset + scrollValue < scrollWidth)
                    {
                        sv.ScrollToHorizontalOffset(sv.HorizontalOffset + scrollValue);
                    }
                    else
                    {
                        sv.ScrollToHorizontalOffset(scrollWidth);
                    }
                }
            }
            // Button looks are refreshed from the new position after every click, whether or not a
            // scroll happened.
            SetbtnNext();
            SetbtnPrevious();
        }

        /// <summary>
        /// Forces a layout pass so the scroll figures are current, then reuses the element's
        /// automation peer or creates one; returns null when the peer has no scroll pattern.
        /// </summary>
        private static IScrollProvider GetScrollProvider(ListBox lstbox)
        {
            lstbox.UpdateLayout();
            AutomationPeer peer = FrameworkElementAutomationPeer.FromElement(lstbox) ??
                        FrameworkElementAutomationPeer.CreatePeerForElement(lstbox);
            return peer.GetPattern(PatternInterface.Scroll) as IScrollProvider;
        }

        /// <summary>
        /// Same page size as the next handler, subtracted from the offset instead.
        /// </summary>
        void btnPrevious_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ScrollViewer sv;


            var scrollViewers = _listBox.Descendents().OfType<ScrollViewer>();

            IScrollProvider scrollProvider = GetScrollProvider(_listBox);
            if (scrollViewers != null && scrollProvider != null && scrollProvider.HorizontallyScrollable)
            {
                double scrollWidth = _listBox.ActualWidth * 100 / scrollProvider.HorizontalViewSize;
                int count = Convert.ToInt32(Math.Floor((_listBox.ActualWidth) / (scrollWidth / Items.Count)));
                if (scrollViewers != null)
                {
                    sv = scrollViewers.FirstOrDefault();
                    double scrollValue = scrollWidth / Items.Count * count;
                    // A step that would reach or pass the start goes to offset 0 instead, so no
                    // negative offset is requested.
                    if (sv.HorizontalOffset - scrollValue > 0)
                    {
                        sv.ScrollToHorizontalOffset(sv.HorizontalOffset - scrollValue);
                    }
                    else
                    {
                        sv.ScrollToHorizontalOffset(0);
                    }

                }
            }

            SetbtnNext();
            SetbtnPrevious();
        }

        /// <summary>
        /// Previous is always dimmed here because the view is put back at the start; next is
        /// enabled only if part of the content is hidden.
        /// </summary>
        public void ResetScroll()
        {
            if (btnPrevious != null)
            {
                btnPrevious.Opacity = 0.5;
                btnPrevious.Cursor = System.Windows.Input.Cursors.Arrow;
            }
            if (btnNext != null)
            {
                IScrollProvider provider = GetScrollProvider(_listBox);
                if (provider != null && provider.HorizontallyScrollable)
                {
                    // NoScroll leaves the vertical position as it is while the horizontal one goes
                    // to 0 percent.
                    provider.SetScrollPercent(0, ScrollPatternIdentifiers.NoScroll);
                    // A view size of 100 percent means all content is visible, so there is nowhere
                    // to go next.
                    if (provider.HorizontalViewSize == 100)
                    {
                        btnNext.Opacity = 0.5;
                        btnNext.Cursor = System.Windows.Input.Cursors.Arrow;
                    }
                    else
                    {
                        btnNext.Opacity = 1;
                        btnNext.Cursor = System.Windows.Input.Cursors.Hand;
                    }
                }
                else
                {
                    btnNext.Opacity = 0.5;
                    btnNext.Cursor = System.Windows.Input.Cursors.Arrow;
                }

            }
        }

        private void SetbtnNext()
        {
            if (btnNext != null)
            {
                _listBox.UpdateLayout();
                IScrollProvider provider = GetScrollProvider(_listBox);
                // Next looks enabled only while the list can scroll horizontally and is below 100
                // percent; a missing provider counts as the end.
                if (provider != null && provider.HorizontallyScrollable && provider.HorizontalScrollPercent < 100)
                {
                    btnNext.Opacity = 1;
                    btnNext.Cursor = System.Windows.Input.Cursors.Hand;
                }
                else
                {
                    btnNext.Opacity = 0.5;
                    btnNext.Cursor = System.Windows.Input.Cursors.Arrow;
                }
            }
        }

        private void SetbtnPrevious()
        {
            if (btnPrevious != null)
            {
                _listBox.UpdateLayout();
                IScrollProvider provider = GetScrollProvider(_listBox);
                // Previous looks enabled only once the horizontal position is above 0 percent.
                if (provider != null && provider.HorizontallyScrollable && provider.HorizontalScrollPercent > 0)
                {
                    btnPrevious.Opacity = 1;
                    btnPrevious.Cursor = System.Windows.Input.Cursors.Hand;
                }
                else
                {
                    btnPrevious.Opacity = 0.5;
                    btnPrevious.Cursor = System.Windows.Input.Cursors.Arrow;
                }
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate first means an unsubscribe between the check and the call
            // cannot leave it null.
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

    }
}
