/*
 * Sizes a window at a default of 1036 by 945, shrunk to fit the primary display's work area (the
 * desktop minus the taskbar) in WPF device-independent units. The width and height are capped
 * separately, so one can shrink while the other stays at its default.
 */
namespace LicenseAgreement.Util
{
    using System;
    using System.Linq;
    using System.Windows;

    /// <summary>
    /// Common class for resolutions.
    /// </summary>
    public static class ResolutionMgr
    {
        #region Private fields

        /// <summary>
        /// Defines the default width for the window.
        /// </summary>
        private const int DefaultWindowWidth = 1036;

        /// <summary>
        /// Defines the default height for the window.
        /// </summary>
        private const int DefaultWindowHeight = 945;

        #endregion

        #region Public methods

        /// <summary>
        /// Gets the width of the window.
        /// </summary>
        /// <returns>
        /// The window width.
        /// </returns>
        public static double GetWindowWidth()
        {
            // The smaller value wins: a 1280-wide work area gives 1036, while an 800-wide one
            // gives 800.
            return Math.Min(SystemParameters.WorkArea.Width, DefaultWindowWidth);
        }

        /// <summary>
        /// Gets the height of the window.
        /// </summary>
        /// <returns>
        /// The window height.
        /// </returns>
        public static double GetWindowHeight()
        {
            // Same rule for height: a 1040-high work area gives 945, while a 720-high one gives
            // 720.
            return Math.Min(SystemParameters.WorkArea.Height, DefaultWindowHeight);
        }

        #endregion
    }
}
