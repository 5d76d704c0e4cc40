/*
 * Tests the sale-logging and barcode-validation helpers: checkout runs twice against one temporary
 * log, each sale's block is checked, then checkSum is probed with valid and malformed codes.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Point_of_Sale_Client;
using Xunit;

namespace Point_of_Sale_Client.Tests
{
    public class UtilitiesTests
    {
        [Fact]
        public void CheckoutAppendsEachSaleToTheLogWithOrWithoutTax()
        {
            // Pins en-US so currency renders as "$12.50" on any test machine.
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            List<Item> items = new List<Item>
            {
                new Item { UPC = "1234567890128", Name = "Pen", Price = 10.00, Taxable = true },
                new Item { UPC = "1234567890180", Name = "Milk", Price = 2.50, Taxable = false }
            };
            string log = Path.GetTempFileName();
            try
            {
                Utilities.checkout(items, "Pat", log, false, false, true);
                // The final argument switches tax off; with it on, only the taxable $10.00 pen
                // adds $0.60, which is 6%.
                Utilities.checkout(items, "Lee", log, false, false, false);

                string text = File.ReadAllText(log);
                int second = text.IndexOf("Name: Lee");
                Assert.True(text.IndexOf("Name: Pat") >= 0 && second > text.IndexOf("Name: Pat"));
                // Splitting at the second name limits each sale's assertions to its own block.
                string first = text.Substring(0, second), next = text.Substring(second);

                Assert.Matches(@"Pen\s+\$10\.00\s+1234567890128", first);
                Assert.Matches(@"Milk\s+\$2\.50\s+1234567890180", first);
                Assert.Contains("SubTotal: $12.50", first);
                Assert.Contains("Sales Tax: $0.60", first);
                Assert.Contains("Grand Total: $13.10", first);

                Assert.Contains("SubTotal: $12.50", next);
                Assert.Contains("Sales Tax: $0.00", next);
                Assert.Contains("Grand Total: $12.50", next);
            }
            finally
            {
                // Runs even when an assertion throws.
                File.Delete(log);
            }
        }

        [Fact]
        public void CheckSumAcceptsOnlyThirteenDigitsWithTheRightCheckDigit()
        {
            Assert.True(Utilities.checkSum("1234567890128"));
            // Weighting 123456789018 alternately by 1 and 3 gives 110, so the check digit is 0.
            Assert.True(Utilities.checkSum("1234567890180"));
            // Only the check digit differs from the first valid code.
            Assert.False(Utilities.checkSum("1234567890127"));
            Assert.False(Utilities.checkSum("123456789012"));
            Assert.False(Utilities.checkSum("12345678901a8"));
        }
    }
}
