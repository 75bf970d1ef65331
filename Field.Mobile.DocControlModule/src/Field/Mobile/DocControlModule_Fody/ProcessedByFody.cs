/*
 * Holds two string constants giving the version numbers of Fody and its PropertyChanged add-in.
 */
namespace Field.Mobile.DocControlModule_Fody
{
 using System.Diagnostics.CodeAnalysis;
 using System.Runtime.CompilerServices;
          
 internal class ProcessedByFody
 {
  internal const string FodyVersion = "6.1.1.0";
  internal const string PropertyChanged = "3.2.8.0";
 }
}
