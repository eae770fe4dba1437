/*
 * Lazy singleton for plain classes: Instance creates T with its parameterless constructor on first
 * use. It checks again inside the lock, so concurrent first calls build only one instance.
 */
using UnityEngine;

public class NormalSingleton<T> where T : new()  {

	private static T instance;
	private static readonly object objlock = new object();

	public static T Instance
		{
			get
			{   

				if (instance == null)  
				{  
					lock(objlock)  
                    {  
                        if(instance ==null)  
                        {  
                            instance = new T();  
                        }  
                    }
				}
				return instance;  
			}
		}
}
