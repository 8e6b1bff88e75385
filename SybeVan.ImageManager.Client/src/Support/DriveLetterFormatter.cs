/*
 * Builds display text for drive letters, showing a zero letter as '*' and uppercasing the rest;
 * for example 'c' gives "C:", and a snapshot also shows its filename and uppercased volume type.
 */
using SybeVan.ImageManager.Interface;

namespace SybeVan.ImageManager.Client.Support {
    public class DriveLetterFormatter {
        public static string Format(char driveLetter) {
            return string.Format("{0}:", Resolve(driveLetter));
        }

        public static string Format(VolumeSnapshot snapshot) {
            return string.Format("{0} ({1}: {2})", snapshot.Filename, Resolve(snapshot.Volume), snapshot.VolumeType.ToString().ToUpper());
        }

        private static char Resolve(char driveLetter) {
            return driveLetter == 0 ? '*' : char.ToUpper(driveLetter);
        }
    }
}
