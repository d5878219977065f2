/*
 * Drives a WebPageParser subclass through a headless Chromium and checks the HtmlAgilityPack
 * result for a local page. Rows whose tr and td tags are never closed come out as separate rows. A
 * page that lacks the awaited table is still parsed once the wait ends.
 */
using System.IO;
using System.Linq;
using Common.PageParser;
using HtmlAgilityPack;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using Xunit;

namespace Common.Tests
{
    public class WebPageParserTests
    {
        /// <summary>
        /// A caller's parser: loads the page in Debian's chromium and waits for the table.
        /// </summary>
        private class TableParser : WebPageParser
        {
            private readonly string _url;

            public TableParser(string url)
            {
                _url = url;
            }

            /// <summary>
            /// Exposes the protected PageResult so the test can query it.
            /// </summary>
            public HtmlNode Result => PageResult;

            public override void Parse()
            {
                var options = new ChromeOptions { BinaryLocation = "/usr/bin/chromium" };
                // These flags keep the browser headless and stop background networking, component
                // updates and sync.
                options.AddArguments("--headless", "--no-sandbox", "--disable-gpu", "--disable-background-networking",
                    "--no-first-run", "--disable-component-update", "--disable-sync");
                // The driver is disposed right after LoadPage, so every Parse call starts and
                // closes its own browser.
                using (var driver = new ChromeDriver(ChromeDriverService.CreateDefaultService("/usr/bin", "chromedriver"), options))
                    LoadPage(driver, _url);
            }

            protected override void WaitAllThingsLoaded(IWebDriver driver)
            {
                // Waits for the same table XPath that the test then reads rows from.
                WaitAllThingsLoaded(driver, "//table[@id='films']");
            }
        }

        [Fact]
        public void PageIsLoadedInTheBrowserAndItsUnclosedRowsParsedApart()
        {
            var page = Path.Combine(Path.GetTempPath(), $"films-{System.Guid.NewGuid():N}.html");
            // The HTML parser closes each open td at the next td or tr, giving two rows of two
            // cells each.
            File.WriteAllText(page, "<html><body><table id='films'><tr><td>Dune<td>2021<tr><td>Alien<td>1979</table></body></html>");
            var parser = new TableParser($"file://{page}");

            parser.Parse();

            var rows = parser.Result.SelectNodes("//table[@id='films']//tr");
            Assert.Equal(new[] { "Dune|2021", "Alien|1979" },
                rows.Select(row => string.Join("|", row.SelectNodes("td").Select(td => td.InnerText))));

            // A page whose table never comes is still parsed once the wait gives up.
            File.WriteAllText(page, "<html><body><p>Aucun film</p></body></html>");
            parser.Parse();
            Assert.Equal("Aucun film", parser.Result.SelectSingleNode("//p").InnerText);
        }
    }
}
