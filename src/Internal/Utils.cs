using System;
using System.Resources;
using System.Windows;
using Autodesk.Windows;
using Media = System.Windows.Media;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;

namespace RevitTools.Internal;

public class Utils
{
  [MethodImpl(MethodImplOptions.NoInlining)]
public static void CreateFolder(string folderPath)
  {
    
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static Language GetLanguage(string language)
  {
    // Lookup ignores case, so "PT-BR" matches "pt-br". Codes use hyphens where the enum names use
    // underscores.
    Dictionary<string, Language> dictionary = new(StringComparer.OrdinalIgnoreCase)
    {
        {
          "en",
          Language.en
        },
        {
          "cs",
          Language.cs
        },
        {
          "de",
          Language.de
        },
        {
          "es",
          Language.es
        },
        {
          "fr",
          Language.fr
        },
        {
          "it",
          Language.it
        },
        {
          "ja",
          Language.ja
        },
        {
          "ko",
          Language.ko
        },
        {
          "pl",
          Language.pl
        },
        {
          "pt-br",
          Language.pt_br
        },
        {
          "ru",
          Language.ru
        },
        {
          "tr",
          Language.tr
        },
        {
          "zh-cn",
          Language.zh_cn
        }
    };
    try
    {
      return dictionary[language];
    }
    catch (KeyNotFoundException)
    {
      // Any unlisted code, such as "en-us", falls back to English. Only a missing key is caught,
      // so a null code still throws.
      return Language.en;
    }
  }
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static string GetLanguage(Language language)
  {
    // This is the inverse of the table above. Keep both in step so that codes round-trip.
    Dictionary<Language, string> dictionary = new()
    {
      {
        Language.en,
        "en"
      },
      {
        Language.cs,
        "cs"
      },
      {
        Language.de,
        "de"
      },
      {
        Language.es,
        "es"
      },
      {
        Language.fr,
        "fr"
      },
      {
        Language.it,
        "it"
      },
      {
        Language.ja,
        "ja"
      },
      {
        Language.ko,
        "ko"
      },
      {
        Language.pl,
        "pl"
      },
      {
        Language.pt_br,
        "pt-br"
      },
      {
        Language.ru,
        "ru"
      },
      {
        Language.tr,
        "tr"
      },
      {
        Language.zh_cn,
        "zh-cn"
      }
    };
    try
    {
      return dictionary[language];
    }
    catch (KeyNotFoundException)
    {
      // Enum values outside the table, such as a cast integer, map to "en".
      return "en";
    }
  }
}
