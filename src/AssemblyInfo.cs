using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ASPxTreeList.Tests")]
