/*
 * Passes a birthdate to and from the native NimbleCInterface library as a double timestamp, using
 * MarshalUtility to convert in both directions. The COPPA check converts the date the same way and
 * returns the native answer unchanged.
 */
using System;
using System.Runtime.InteropServices;


public class NimbleBridge_AgeCompliance
{
   //
   //  PUBLIC
   // --------------------------------------------------------------------------------

   public static void setBirthdate(DateTime birthdate)
   {
      NimbleBridge_AgeCompliance_setBirthdate(MarshalUtility.DateTimeToUnixTimeStamp(birthdate));
   }

   public static DateTime? getBirthdate()
   {
      double birthdateTimestampSeconds = NimbleBridge_AgeCompliance_getBirthdate();
      // A timestamp of exactly 0 is the native side's no-value marker, so an empty Nullable is
      // returned instead of converting 0 into a date; a birthdate stored as 0 therefore reads back
      // as null.
      if (birthdateTimestampSeconds == 0)
      {
         // No value was set.
         return new Nullable<DateTime>();
      }

      return MarshalUtility.UnixTimeStampToDateTime(birthdateTimestampSeconds);
   }

   public static Boolean isBirthdateCOPPACompliant(DateTime birthdate)
   {
      return NimbleBridge_AgeCompliance_isBirthdateCOPPACompliant(MarshalUtility.DateTimeToUnixTimeStamp(birthdate));
   }


   //
   //  PRIVATE
   // --------------------------------------------------------------------------------

   [DllImport ("NimbleCInterface")] private static extern void NimbleBridge_AgeCompliance_setBirthdate(double birthdate);

   [DllImport ("NimbleCInterface")] private static extern double NimbleBridge_AgeCompliance_getBirthdate();

   [DllImport ("NimbleCInterface")] private static extern bool NimbleBridge_AgeCompliance_isBirthdateCOPPACompliant(double birthdate);

}
