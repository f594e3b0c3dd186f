/*
 * Holds the title and image address of one slide and raises PropertyChanged when either changes,
 * so bound views update.
 */
namespace SmoothSlider
{
    using System;
    using System.ComponentModel;

    public class SliderItem : INotifyPropertyChanged
    {
        string _title;
        Uri _imageUrl;

        public string Title
        {
            get { return _title; }
            set
            {
                // Notifies only on a real change, so assigning the same text twice raises the
                // event once.
                if (_title != value)
                {
                    _title = value;
                    OnPropertyChanged("Title");
                }
            }
        }

        public Uri ImageUrl
        {
            get { return _imageUrl; }
            set
            {
                // Uri's equality operator compares addresses by value, so assigning an equal new
                // Uri raises no change.
                if (_imageUrl != value)
                {
                    _imageUrl = value;
                    OnPropertyChanged("ImageUrl");
                }
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
