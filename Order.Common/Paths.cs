/*
 * Turns a lambda's member chain into a dotted Path name. Create types the path by the lambda's
 * parameter type. Property types it by the type that declares the outermost member (for a.B.C, the
 * type declaring C).
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Builds attribute paths from property expressions, so AllBaseAttributes lists name the
    /// properties themselves: Paths.Create&lt;Word&gt;(word => word.Name) gives "Name",
    /// Paths.Property(() => new SynkState().ID) gives "ID"; a chain a.B.C gives "B.C".
    /// </summary>
    public static class Paths
    {
        public static Path Create<T>(Expression<Func<T, object>> property)
        {
            return new Path(typeof(T), NameOf(property.Body));
        }

        public static Path Property<TValue>(Expression<Func<TValue>> property)
        {
            var member = Unwrap(property.Body) as MemberExpression;
            return new Path(member == null ? null : member.Member.DeclaringType, NameOf(property.Body));
        }

        private static Expression Unwrap(Expression body)
        {
            // Under Func<T, object> a value-type member such as int ID arrives boxed in a Convert
            // node; stripping that node lets NameOf find the member.
            while (body is UnaryExpression unary && (body.NodeType == ExpressionType.Convert || body.NodeType == ExpressionType.ConvertChecked))
                body = unary.Operand;
            return body;
        }

        private static string NameOf(Expression body)
        {
            var names = new List<string>();
            var member = Unwrap(body) as MemberExpression;
            // A body that is not a member access, such as a method call, gets an
            // ArgumentException.
            if (member == null)
                throw new ArgumentException("A property expression is expected: " + body);
            while (member != null)
            {
                // Inserting at the front reverses the inward walk: C, then B, gives "B.C". The
                // loop ends at the parameter or constructor, which is not a member.
                names.Insert(0, member.Member.Name);
                member = Unwrap(member.Expression) as MemberExpression;
            }
            return string.Join(".", names);
        }
    }
}
