// Stands in for the platform's ORM security: SecurityManager (the permission key and operation type
// guarding each named object) and BaseObject.UserHasPermission (whether the current user holds a permission).
using System;
using System.Collections.Generic;

namespace ORM.Engine
{
    /// <summary>The operation a permission allows on an object.</summary>
    public enum OperationType { Read, Write, Delete, Execute }

    public static class SecurityManager
    {
        /// <summary>The permission key and operation type that guard each named object.</summary>
        public static Dictionary<string, KeyValuePair<string, OperationType>> Guards { get; } = new Dictionary<string, KeyValuePair<string, OperationType>>();

        /// <summary>The permissions (key and operation) the current user holds.</summary>
        public static HashSet<KeyValuePair<string, OperationType>> Granted { get; } = new HashSet<KeyValuePair<string, OperationType>>();

        /// <summary>The key of the permission guarding the named object; null when nothing guards it.</summary>
        public static string GetPermissionKey(string name) =>
            name != null && Guards.TryGetValue(name, out var guard) ? guard.Key : null;

        /// <summary>The operation the guard of the named object asks for (Read when nothing guards it).</summary>
        public static OperationType GetOperationType(string name) =>
            name != null && Guards.TryGetValue(name, out var guard) ? guard.Value : OperationType.Read;
    }

    public partial class BaseObject
    {
        /// <summary>True when the current user holds the permission for the operation.</summary>
        public static bool UserHasPermission(string permissionKey, OperationType operation) =>
            SecurityManager.Granted.Contains(new KeyValuePair<string, OperationType>(permissionKey, operation));
    }
}
