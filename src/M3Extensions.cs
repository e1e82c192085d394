/*
 * Adds a string check passing only ASCII letters, digits and whitespace; an empty string passes.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public static class M3Extensions {

    public static bool IsAlphaNumericIncludingSpace(this string str) {
        Regex regexItem = new Regex("^[a-zA-Z0-9\\s]*$");
        if (regexItem.IsMatch(str)) {
            return true;
        }
        return false;
    }

}
