/*
 * Builds a root event item with one child per command-line SQL statement and prints each
 * statement's table. It then disables the children whose statement gave no table and counts those
 * still enabled; each handler is attached before that loop, so each disable prints a line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EtwConsumer;
using EtwDataViewer.Common;

namespace EtwDataViewer.Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var root = new EtwDataEventItem(new EtwDataEvent(Guid.NewGuid(), 1));
            var noTable = new List<EtwDataEventItem>();

            foreach (var statement in args)
            {
                // Child ids run on from the root's id 1: the first child sees Count 0 and gets 2,
                // the next 3.
                var child = new EtwDataEventItem(new EtwDataEvent(root.ProviderId, root.Children.Count + 2));
                child.PropertyChanged += (sender, e) =>
                    Console.WriteLine("event {0}: {1} = {2}", child.EventId, e.PropertyName, child.IsEnabled);
                root.Children.Add(child);

                var table = EtwSqlUtils.ExtractTableName(EtwSqlQueryAnalyzer.Parse(statement));
                Console.WriteLine("event {0}: \"{1}\" -> {2}", child.EventId, statement,
                    string.Empty == table ? "(no table)" : table);
                if (string.Empty == table)
                    noTable.Add(child);
            }

            foreach (var child in noTable)
                child.IsEnabled = false;

            var enabled = root.Children.Count(c => c.IsEnabled);
            Console.WriteLine("{0} children enabled; provider {1}", enabled, root.ProviderId);
        }
    }
}
