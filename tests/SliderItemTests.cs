/*
 * Checks that SliderItem raises PropertyChanged with the property name only on a real change.
 */
namespace SmoothSlider.Tests
{
    using System;
    using System.Collections.Generic;
    using Xunit;

    public class SliderItemTests
    {
        [Fact]
        public void SettingAPropertyRaisesItsNameOnlyWhenTheValueChanges()
        {
            var item = new SliderItem();
            var raised = new List<string>();
            item.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);

            item.Title = "First";
            item.ImageUrl = new Uri("http://localhost/first.png");
            item.Title = "First";
            // A fresh Uri with the same text must count as unchanged, so the comparison goes by
            // value.
            item.ImageUrl = new Uri("http://localhost/first.png");

            Assert.Equal(new[] { "Title", "ImageUrl" }, raised);
        }
    }
}
