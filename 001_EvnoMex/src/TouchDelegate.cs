public delegate void TouchDelegate();
