using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ZennoLin")]
