/*
 * A class whose only member is an empty public constructor.
 */
using UnityEngine;

namespace RenraVo.SimpleUi.android
{
  public class Context
  {
	  public Context()
	  {
		  
	  }
  }
}
