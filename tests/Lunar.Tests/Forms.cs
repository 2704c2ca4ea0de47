/*
 * Uses reflection over instance and static, public and private members, so that tests can fill
 * boxes, tick buttons and call handlers on forms that are never shown.
 */
using System;
using System.Linq;
using System.Reflection;

// Windows Forms under Mono is not thread-safe: the test classes run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Lunar.Tests
{
    /// <summary>Reaches a form's private controls and handlers, as its buttons would.</summary>
    internal static class Forms
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Field<T>(object owner, string name)
        {
            // A misspelled name makes GetField return null, so the call fails here with a
            // NullReferenceException.
            return (T)owner.GetType().GetField(name, Any).GetValue(owner);
        }

        public static void Set(object owner, string control, string property, object value)
        {
            object c = owner.GetType().GetField(control, Any).GetValue(owner);
            c.GetType().GetProperty(property).SetValue(c, value);
        }

        public static void Click(object owner, string handler)
        {
            try
            {
                MethodInfo method = owner.GetType().GetMethod(handler, Any);
                // A handler that takes one parameter gets EventArgs.Empty alone; any other handler
                // gets the owner as sender plus EventArgs.Empty.
                method.Invoke(owner, method.GetParameters().Length == 1 ? new object[] { EventArgs.Empty } : new object[] { owner, EventArgs.Empty });
            }
            catch (TargetInvocationException e)
            {
                // Rethrowing the inner exception lets tests assert on the handler's own exception
                // type and message instead of the reflection wrapper.
                throw e.InnerException;
            }
        }

        public static string[] Items(System.Windows.Forms.ListBox list)
        {
            return list.Items.Cast<object>().Select(o => o.ToString()).ToArray();
        }
    }
}
