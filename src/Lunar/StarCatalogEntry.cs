using System;

namespace Lunar
{
    /// <summary>
    /// A row of the star catalogue (star_cat.vot), ordered by catalogue number so that the
    /// catalogue list can be searched with BinarySearch.
    /// </summary>
    internal class StarCatalogEntry : IComparable
    {
        private double _rightAscension;
        private double _declination;
        private float _rightAscensionPM;
        private float _declinationPM;
        private float _parallax;
        private int _catalogNumber;

        /// <summary>A search key.</summary>
        public StarCatalogEntry(int catalogNumber)
        {
            _catalogNumber = catalogNumber;
        }

        /// <summary>
        /// Angles in degrees, proper motions in mas/yr, parallax in mas. Magnitude and the
        /// catalogue flags are read from the file but not used.
        /// </summary>
        public StarCatalogEntry(double rightAscension, double declination, float rightAscensionPM,
            float declinationPM, float parallax, float magnitude, int catalogNumber, byte hipFlag,
            byte inMultipleFlag)
        {
            _rightAscension = rightAscension;
            _declination = declination;
            _rightAscensionPM = rightAscensionPM;
            _declinationPM = declinationPM;
            _parallax = parallax;
            _catalogNumber = catalogNumber;
        }

        public double RightAscension { get { return _rightAscension; } }
        public double Declination { get { return _declination; } }
        public float RightAscensionPM { get { return _rightAscensionPM; } }
        public float DeclinationPM { get { return _declinationPM; } }
        public float Parallax { get { return _parallax; } }
        public int CatalogNumber { get { return _catalogNumber; } }

        public int CompareTo(object obj)
        {
            return _catalogNumber.CompareTo(((StarCatalogEntry)obj)._catalogNumber);
        }
    }
}
