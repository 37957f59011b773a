using LostDOOORS.Host;
using UnityEngine;
using Xunit;

namespace LostDOOORS.Tests
{
    public class BootTests
    {
        [Fact]
        public void Stage1WalkthroughClears()
        {
            Play.Clears(1);
        }
    }
}
