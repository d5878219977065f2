/*
 * Base for page parsers that load a page in a Selenium browser and wait for a condition chosen by
 * the subclass. The resulting HTML is parsed with HtmlAgilityPack into PageResult for Parse to
 * read.
 */
using System;
using HtmlAgilityPack;
using OpenQA.Selenium;
using OpenQA.Selenium.Support.UI;
using Common.SharedObject;
using System.Text.RegularExpressions;

namespace Common.PageParser
{
    public abstract class WebPageParser
    {
        protected HtmlNode PageResult;

        protected ContributionMoviesProvider Provider;

        public abstract void Parse();

        protected abstract void WaitAllThingsLoaded(IWebDriver driver);

        protected virtual void LoadPage(IWebDriver driver, string ulr)
        {
            driver.Url = ulr;
            WaitAllThingsLoaded(driver);
            SetPageResult(driver);
        }

        protected void SetPageResult(IWebDriver driver)
        {
          
            var doc = new HtmlDocument();
     
            // Adds a closing tag to any table row left unclosed before the next row, '</tbody>' or
            // '</table>'; e.g. '<tr><td>a<tr><td>b</table>' becomes
            // '<tr><td>a</tr><tr><td>b</tr></table>'.
            var source = Regex.Replace(driver.PageSource,
 @"<tr[^>]*>(?:(?!</?tr>|</tbody>|</table>).)*?(?=<tr[^>]*>|</tbody>|</table>)", "$&</tr>", RegexOptions.Singleline | RegexOptions.IgnoreCase);

            doc.LoadHtml(source);

            if (doc.DocumentNode != null)
            {
                PageResult = doc.DocumentNode;
            }
        }

        protected void WaitAllThingsLoaded(IWebDriver driver, string xpath)
        {
            var by = By.XPath(xpath);

            try
            {
                new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementExists(by));  
            }
            catch (WebDriverTimeoutException ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
    }
}
