using System.Runtime.CompilerServices;

// The tests build fake devices from the virtual controllers (Common.Virtual), which are internal.
[assembly: InternalsVisibleTo("Tests")]
