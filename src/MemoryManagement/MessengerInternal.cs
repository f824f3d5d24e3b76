using System;

/// <summary>
/// Function pointer that takes no parameters.
/// </summary>
public delegate void Callback ();

/// <summary>
/// Function pointer that takes one generic parameter.
/// </summary>
/// <typeparam name="T">Type of the single argument.</typeparam>
public delegate void Callback<T> (T arg1);

/// <summary>
/// Function pointer that takes two generic parameters.
/// </summary>
/// <typeparam name="T">Type of the first argument.</typeparam>
/// <typeparam name="U">Type of the second argument.</typeparam>
public delegate void Callback<T, U> (T arg1, U arg2);

/// <summary>
/// Function pointer that takes three generic parameters.
/// </summary>
/// <typeparam name="T">Type of the first argument.</typeparam>
/// <typeparam name="U">Type of the second argument.</typeparam>
/// <typeparam name="V">Type of the third argument.</typeparam>
public delegate void Callback<T, U, V> (T arg1, U arg2, V arg3);

/// <summary>
/// Enumeration for specifying listener dependency.
/// </summary>
public enum MessengerMode {
	/// <summary>
	/// Do not throw exceptions when no listener is expected.
	/// </summary>
	DONT_REQUIRE_LISTENER,
	/// <summary>
	/// Require that listeners always exist for any broadcast.
	/// </summary>
	REQUIRE_LISTENER,
}
