namespace Ixtador.Spirit.ClinicInformation.Interface
{
    using System;

    /// <summary>
    /// Interface for Screen Capture API.
    /// </summary>
    public interface IScreenCapture
    {
        /// <summary>
        /// ScreenChanged carries no data. Fetch the image from GetScreen, a property that returns
        /// the PNG captured by NotifyScreenChanged as base 64.
        /// </summary>
        event Action ScreenChanged;

        /// <summary>
        /// Gets the display as png in base 64 string format.
        /// Call NotifyScreenChanged before this call.
        /// </summary>
        string GetScreen { get; }

        /// <summary>
        /// Clears the screen capture from memory.
        /// </summary>
        void ClearFile();

        /// <summary>
        /// Notifies the instance that the screen has been changed.
        /// The instance then makes a copy of the screen and the
        /// caller can get the screen by calling GetScreen action.
        /// </summary>
        bool NotifyScreenChanged();
    }
}
