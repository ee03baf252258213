using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;

internal partial class Module1
{
    // An ErrorReport is 32 bytes (NetInstanceClient embeds one at 136, before its byte at 168):
    // +0 command, +4 operation, +8 file, +12 line, +16 code, +20 full text. The strings are the
    // report's own copies, made with calloc.
    internal static unsafe ErrorReport* lastError;
    // Error modes: bit 1 save (on at first), bit 2 exception (off at first).
    internal static int errorModes = 1;
    internal static int errorFlag;
    internal static readonly object errorLock = new object();

    // Copies a native NUL-terminated string into a managed one; a null pointer gives null.
    internal static unsafe string ConvertStr(sbyte* str)
    {
        if (str == null)
        {
            return null;
        }
        return new string(str);
    }

    // A native copy of a managed string, made with calloc; null gives null.
    internal static unsafe sbyte* NewNativeString(string text)
    {
        if (text == null)
        {
            return null;
        }
        sbyte* copy = (sbyte*)calloc((uint)text.Length + 1u, 1u);
        for (int index = 0; index < text.Length; index++)
        {
            copy[index] = (sbyte)text[index];
        }
        return copy;
    }

    // Builds a report of a failed public call and hands it to ReportError. The file and line are
    // those of the native function that calls this.
    internal static unsafe void ReportNewError(string command, string operation, long code = 0, [CallerFilePath] string file = "", [CallerLineNumber] int line = 0)
    {
        ErrorReport* report = NewErrorReport(command, operation, code, file, line);
        try
        {
            ReportError(report);
        }
        finally
        {
            FreeErrorReport(report, 1u);
        }
    }

    // A report of a failed public call, for ReportError or for a worker to hold.
    internal static unsafe ErrorReport* NewErrorReport(string command, string operation, long code = 0, [CallerFilePath] string file = "", [CallerLineNumber] int line = 0)
    {
        ErrorReport* report = (ErrorReport*)calloc(1u, 32u);
        file = Path.GetFileName(file.Replace('\\', '/'));
        *(sbyte**)report = NewNativeString(command);
        *(sbyte**)((nint)report + 4) = NewNativeString(operation);
        *(sbyte**)((nint)report + 8) = NewNativeString(file);
        *(int*)((nint)report + 12) = line;
        *(int*)((nint)report + 16) = (int)code;
        *(sbyte**)((nint)report + 20) = NewNativeString("Command: " + command + "\nOperation: " + operation + "\nFile: " + file + "\nLine: " + line + "\nCode: " + code);
        return report;
    }

    // Follows the error modes: save keeps a copy as the last error and sets the error flag;
    // exception throws the full text to the caller.
    internal static unsafe void ReportError(ErrorReport* report)
    {
        if ((errorModes & 1) != 0)
        {
            ErrorReport* copy = (ErrorReport*)calloc(1u, 32u);
            AssignErrorReport(copy, report);
            lock (errorLock)
            {
                if (lastError != null)
                {
                    FreeErrorReport(lastError, 1u);
                }
                lastError = copy;
            }
            WriteErrorFlag(true);
        }
        if ((errorModes & 2) != 0)
        {
            throw new Exception(ConvertStr(*(sbyte**)((nint)report + 20)));
        }
    }

    // Frees the report's strings; the report itself stays.
    internal static unsafe void DestroyErrorReportMembers(ErrorReport* report)
    {
        for (int offset = 0; offset <= 20; offset += offset == 8 ? 12 : 4)
        {
            free(*(void**)((nint)report + offset));
            *(void**)((nint)report + offset) = null;
        }
    }

    internal static unsafe void AssignErrorReport(ErrorReport* target, ErrorReport* source)
    {
        if (target == source)
        {
            return;
        }
        DestroyErrorReportMembers(target);
        for (int offset = 0; offset <= 20; offset += offset == 8 ? 12 : 4)
        {
            *(sbyte**)((nint)target + offset) = NewNativeString(ConvertStr(*(sbyte**)((nint)source + offset)));
        }
        *(int*)((nint)target + 12) = *(int*)((nint)source + 12);
        *(int*)((nint)target + 16) = *(int*)((nint)source + 16);
    }

    internal static void WriteErrorFlag([MarshalAs(UnmanagedType.U1)] bool flag)
    {
        Volatile.Write(ref errorFlag, flag ? 1 : 0);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsErrorFlagSet()
    {
        return Volatile.Read(ref errorFlag) != 0;
    }

    // The caller's own copy of a text of the last error, made under the lock (the report may be
    // replaced by another thread at any time); it stays until this thread's next call.
    [ThreadStatic]
    internal static unsafe sbyte* lastErrorTextCopy;

    internal static unsafe sbyte* LastErrorText(int offset)
    {
        lock (errorLock)
        {
            free(lastErrorTextCopy);
            lastErrorTextCopy = lastError == null ? null : NewNativeString(ConvertStr(*(sbyte**)((nint)lastError + offset)));
            return lastErrorTextCopy;
        }
    }

    internal static unsafe int LastErrorNumber(int offset)
    {
        lock (errorLock)
        {
            return lastError == null ? 0 : *(int*)((nint)lastError + offset);
        }
    }

    // GetErrorCommand
    internal static unsafe sbyte* GetErrorCommand()
    {
        return LastErrorText(0);
    }

    // GetErrorFile
    internal static unsafe sbyte* GetErrorFile()
    {
        return LastErrorText(8);
    }

    // GetErrorLine
    internal static unsafe int GetErrorLine()
    {
        return LastErrorNumber(12);
    }

    // GetErrorCode
    internal static unsafe long GetErrorCode()
    {
        return LastErrorNumber(16);
    }

    // GetErrorMode
    internal static unsafe int GetErrorMode(int Mode)
    {
        if (Mode != 1 && Mode != 2)
        {
            ReportNewError("GetErrorMode", "Mode is not 1 (save) or 2 (exception)");
            return -1;
        }
        return (errorModes & Mode) != 0 ? 1 : 0;
    }

    // GetErrorOperation
    internal static unsafe sbyte* GetErrorOperation()
    {
        return LastErrorText(4);
    }

    // GetErrorFull
    internal static unsafe sbyte* GetErrorFull()
    {
        return LastErrorText(20);
    }

    // ToggleErrorMode
    internal static unsafe int ToggleErrorMode(int Mode)
    {
        if (Mode != 1 && Mode != 2)
        {
            ReportNewError("ToggleErrorMode", "Mode is not 1 (save) or 2 (exception)");
            return -1;
        }
        errorModes ^= Mode;
        return (errorModes & Mode) != 0 ? 1 : 0;
    }
}
