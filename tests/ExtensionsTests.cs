/*
 * Checks that IfNotNull hands a non-null receiver to its action and skips the action entirely when
 * the receiver is null.
 */
namespace SmoothSlider.Tests
{
    using System.Collections.Generic;
    using Xunit;

    public class ExtensionsTests
    {
        [Fact]
        public void IfNotNullRunsTheActionForAnObjectAndNotForNull()
        {
            var seen = new List<string>();

            "item".IfNotNull(seen.Add);
            ((string)null).IfNotNull(seen.Add);

            Assert.Equal(new[] { "item" }, seen);
        }
    }
}
