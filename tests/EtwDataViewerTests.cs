/*
 * Checks the event item wrapper and the SQL helpers with xUnit: pass-through of the wrapped
 * event's ids and change notification, the parser's substitution of NULL for each "?" and its
 * failure cases, and table-name extraction for each statement kind the grammar covers.
 */
using System;
using System.Collections.Generic;
using EtwConsumer;
using Xunit;

namespace EtwDataViewer.Common.Tests
{
    public class EtwDataViewerTests
    {
        [Fact]
        public void ItemWrapsEventAndNotifiesOnlyOnRealChange()
        {
            var providerId = Guid.NewGuid();
            var content = new EtwDataEvent(providerId, 7);
            var item = new EtwDataEventItem(content);
            var child = new EtwDataEventItem(new EtwDataEvent(providerId, 8));
            var names = new List<string>();
            // The single expected name implies a new item starts enabled: true is then no change,
            // false is one, and the repeated false none; a disabled start would give two names.
            item.PropertyChanged += (sender, e) => names.Add(e.PropertyName);

            item.Children.Add(child);
            item.IsEnabled = true;
            item.IsEnabled = false;
            item.IsEnabled = false;

            Assert.Equal(providerId, item.ProviderId);
            Assert.Equal(7, item.EventId);
            Assert.Same(content, item.Content);
            Assert.Same(child, Assert.Single(item.Children));
            // The child was never set, so this expects the parent's disable not to reach its
            // children.
            Assert.True(child.IsEnabled);
            Assert.Equal(new[] { "IsEnabled" }, names);
        }

        [Fact]
        public void ParseRetriesWithNullForEachParameter()
        {
            var query = "SELECT * FROM Orders WHERE Id = ? OR Id = ?";
            var tree = EtwSqlQueryAnalyzer.Parse(query);

            Assert.NotNull(tree.Root);
            Assert.Equal("SELECT * FROM Orders WHERE Id = NULL OR Id = NULL", tree.SourceText);
            // Without the retry the raw "?" is outside the grammar, so the parse fails.
            Assert.Null(EtwSqlQueryAnalyzer.Parse(query, false).Root);
        }

        [Fact]
        public void FailedParseGivesNullRootAndNoTable()
        {
            var tree = EtwSqlQueryAnalyzer.Parse("FOO ?");

            Assert.Null(tree.Root);
            // SourceText holds the substituted text even when that second parse also fails.
            Assert.Equal("FOO NULL", tree.SourceText);
            Assert.Equal("", EtwSqlUtils.ExtractTableName(tree));
            Assert.Equal("", EtwSqlUtils.ExtractTableName(null));
        }

        [Theory]
        [InlineData("SELECT COUNT(*) FROM Users WHERE Status = 'open'", "Users")]
        [InlineData("SELECT 1", "")]
        [InlineData("UPDATE Customers SET Name = ?, Email = ? WHERE Id = ?", "Customers")]
        [InlineData("DELETE FROM Sessions WHERE ExpiresAt < ?", "Sessions")]
        [InlineData("INSERT INTO Logs (Level, Message) VALUES (?, ?)", "Logs")]
        public void ExtractTableNameGivesTheStatementsTable(string query, string table)
        {
            Assert.Equal(table, EtwSqlUtils.ExtractTableName(EtwSqlQueryAnalyzer.Parse(query)));
        }
    }
}
