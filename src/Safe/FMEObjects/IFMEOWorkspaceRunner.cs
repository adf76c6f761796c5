/*
 * Declares a disposable runner that executes a workspace, either with a prompt or without one,
 * optionally under a parent window handle or with parameters and directives. It can also list a
 * workspace's published parameters and read each one's optional flag, type, values, label and
 * default.
 */
using System;
using System.Collections.Specialized;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
    public interface IFMEOWorkspaceRunner : IDisposable
    {
        // Actions to run the configured workspace
        [return: MarshalAs(UnmanagedType.U1)]
        bool PromptRun(string workspace);
        /// <summary>
        /// The parent handle is a raw IntPtr passed with the workspace path.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool PromptRunWithParentHandle(string workspace, IntPtr parentHandle);
        [return: MarshalAs(UnmanagedType.U1)]
        bool Run(string workspace);
        [return: MarshalAs(UnmanagedType.U1)]
        bool RunWithParentHandle(string workspace, IntPtr parentHandle);

        /// <summary>
        /// Parameters come in a StringCollection; the second overload adds a separate
        /// StringCollection of directives.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool RunWithParameters(string workspace, StringCollection parameters);
        [return: MarshalAs(UnmanagedType.U1)]
        bool RunWithParametersAndDirectives(string workspace, StringCollection parameters, StringCollection directives);

        // Method to retrieve info about the configured workspace's published parameters
        void GetPublishedParamNames(string workspace, StringCollection paramNames);

        /// <summary>
        /// Every per-parameter lookup takes the workspace and the parameter name, so the names from
        /// GetPublishedParamNames can be passed in directly.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetParamOptional(string workspace, string paramName);

        /// <summary>
        /// Type, values, label and default are all returned as plain strings.
        /// </summary>
        string GetParamType(string workspace, string paramName);
        string GetParamValues(string workspace, string paramName);
        string GetParamLabel(string workspace, string paramName);
        string GetParamDefaultValue(string workspace, string paramName);
    }
}
