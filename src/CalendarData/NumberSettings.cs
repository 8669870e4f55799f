/*
 * Holds number-parsing options: a fixed maximum length of 2000, parentheses allowed from
 * construction, an optional scanner override, and a culture chosen on first read.
 */
using System.Globalization;

using NumberSymbolScanning;
using Runtime3;

namespace CalendarData;

internal class NumberSettings
{
  private int maxLength;
  private NumberScanner scanner;
  private CultureInfo culture;
  private bool allowParentheses;

  public int MaxLength => this.maxLength;

  public NumberScanner Scanner
  {
    get => this.scanner;
    set => this.scanner = value;
  }

  public CultureInfo Culture
  {
    get
    {
      // The current culture is cached on first read, so later changes to the thread's culture do
      // not reach this instance.
      if (this.culture == null)
        this.culture = CultureInfo.CurrentCulture;
      return this.culture;
    }
    set => this.culture = value;
  }

  public bool AllowParentheses => this.allowParentheses;

  public NumberSettings()
  {
    Bootstrap.Initialize();
    this.maxLength = 2000;
    this.allowParentheses = true;
  }
}
