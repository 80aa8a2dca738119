// The tests drive the program's internal classes (the checks, the check dialogs) directly.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("FutureZBTool.Tests")]
