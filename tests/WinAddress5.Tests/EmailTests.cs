/*
 * Checks Email.IsValid: an empty string counts as valid, while a missing @, nothing after the last
 * dot, or a domain without a dot fails.
 */
using WinAddress5.Class;
using Xunit;

namespace WinAddress5
{
    public class EmailTests
    {
        [Theory]
        [InlineData("", true)]
        [InlineData("anna@example.com", true)]
        [InlineData("a@b.", false)]
        [InlineData("anna.example.com", false)]
        [InlineData("anna@example", false)]
        public void IsValid(string email, bool valid)
        {
            Assert.Equal(valid, Email.IsValid(email));
        }
    }
}
