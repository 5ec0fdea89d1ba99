/*
 * Command-line driver for SecureFileDeleteWizardStub. It attaches a console-printing handler to
 * all six events, then maps the first argument onto one wizard call. It prints the boolean that
 * call answers and turns it into the exit code. Ctrl+C is routed to CancelCurrentOperation, so a
 * running job stops early and reports through OnError instead of the process ending.
 */
namespace Example
{
    using System;
    using SecureFileDeleteWizardLib;
    using SecureFileDeleteWizardLib.Stubs;

    /// <summary>
    /// Runs the one job its arguments name on the component's stand-in, printing each event.
    /// </summary>
    internal static class Program
    {
        private const string Usage = "usage: file PATH PASSES | dir PATH PASSES | files DIR PATTERN true|false PASSES | freespace ROOT PASSES | unlock CODE | about";

        private static int Main(string[] args)
        {
            using (var stub = new SecureFileDeleteWizardStub())
            {
                SecureFileDeleteWizard wizard = stub;
                wizard.OnFileDeleteProgress += (bytes, total, pass, file) => Console.WriteLine("OnFileDeleteProgress {0} {1} {2} {3}", bytes, total, pass, file);
                wizard.OnError += (code, description) => Console.WriteLine("OnError {0} {1}", code, description);
                wizard.OnFileDeleted += file => Console.WriteLine("OnFileDeleted {0}", file);
                wizard.OnDirectoryDeleted += directory => Console.WriteLine("OnDirectoryDeleted {0}", directory);
                wizard.OnFreeSpaceWipeProgress += (drive, percent, cleared, total) => Console.WriteLine("OnFreeSpaceWipeProgress {0} {1} {2} {3}", drive, percent, cleared, total);
                wizard.OnCleanFreeSpace += drive => Console.WriteLine("OnCleanFreeSpace {0}", drive);
                // Setting e.Cancel keeps the process running after Ctrl+C. The job then sees the
                // flag before its next block, raises OnError with the cancel code and returns
                // false through the normal path.
                Console.CancelKeyPress += (sender, e) =>
                {
                    e.Cancel = true;
                    wizard.CancelCurrentOperation();
                };

                bool result;
                // With no arguments, the empty string is selected and falls through to the usage
                // message.
                switch (args.Length == 0 ? string.Empty : args[0])
                {
                    case "file":
                        // Missing arguments or a non-numeric pass count throw here, outside the
                        // usage path, and end the program with an unhandled exception.
                        result = wizard.DeleteFile(args[1], int.Parse(args[2]));
                        break;
                    case "dir":
                        result = wizard.DeleteDirectory(args[1], int.Parse(args[2]));
                        break;
                    case "files":
                        result = wizard.DeleteFiles(args[1], args[2], bool.Parse(args[3]), int.Parse(args[4]));
                        break;
                    case "freespace":
                        result = wizard.ClearFreeSpace(args[1], int.Parse(args[2]));
                        break;
                    case "unlock":
                        result = wizard.UnlockSecureFileDeleteWizard(args[1]);
                        break;
                    case "about":
                        wizard.AboutBox();
                        result = true;
                        break;
                    default:
                        Console.Error.WriteLine(Usage);
                        return 2;
                }
                Console.WriteLine("Result: {0}", result);
                // The exit code is 0 when the call answered true, 1 when it answered false, and 2
                // for an unknown command.
                return result ? 0 : 1;
            }
        }
    }
}
