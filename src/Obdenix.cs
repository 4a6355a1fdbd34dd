using UnityEngine;

public class Obdenix {

	public Obdenix () {
		Name = "Sample Person";
		Age = 34;
		Url = "http://www.sampleperson.example";
	}

	/// <summary>
	/// Private setters mean the values come only from the constructor.
	/// </summary>
	public string Name { get; private set; }
	
	public int Age { get; private set; }

	public string Url { get; private set; }
}
