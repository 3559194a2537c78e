/*
 * Runs one HTTP request as a Unity coroutine and reports the outcome through caller-supplied
 * callbacks, each tagged with this instance's request id. Each public coroutine starts the
 * transfer, yields once per frame or on the request operation until it completes, then calls
 * success, failure or warning. Except when parameters are null, it then passes the instance to
 * removeRequest so the owner can drop it. Progress callbacks get 0 at start, fractions while
 * waiting, 1 when the transfer ends, and -1 on error or after completion. JSON replies are parsed
 * with JsonUtility.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Boxit2.Responses;
using UnityEngine;
using UnityEngine.Networking;

namespace Boxit2
{
	public class BoxitRequest
	{
		private long _requestId;
		private WWW _www;
		private Action<BoxitRequest> _removeRequest;
		/// <summary>
		/// Shared by all instances, so the ids of requests made close together differ in their last
		/// four digits. It cycles 1 to 1000: at 999 the test fails and it becomes 1000, and at 1000
		/// it wraps to 1.
		/// </summary>
		private static int _requestCounter;

		public long RequestId
		{
			get { return _requestId; }
		}

		public BoxitRequest(Action<BoxitRequest> removeRequest)
		{
			_requestCounter = _requestCounter > 999 ? 1 : _requestCounter + 1;
			// The 14-digit timestamp is followed by a 4-digit counter, giving 18 digits. The
			// largest, 123123595999991000, still fits in a long. The counter value 7 is padded to
			// 0007.
			_requestId = Convert.ToInt64(DateTime.Now.ToString("MMddHHmmssffff") + _requestCounter.ToString("0000"));
			_removeRequest = removeRequest;
		}

		/// <summary>
		/// Zeroes the id, so any callback fired after this reports id 0. Only the WWW-based
		/// coroutines set _www, so after PostV2 there is nothing to dispose.
		/// </summary>
		public void Dispose()
		{
			_requestId = 0;

			if ( _www != null )
			{
				_www.Dispose();
			}
		}

		/// <summary>
		/// A non-empty jsonData is sent as a raw UTF-8 body with parameters.headers. Otherwise the
		/// body is the form from parameters.ToForm(), and the headers are not passed.
		/// </summary>
		public IEnumerator Post<T>(string url, ParameterCollection parameters, string jsonData, Action<long, T> success,
			Action<long, string> failure, Action<string> log, Action<BoxitRequest> removeRequest)
		{
			// Replaces the callback given to the constructor, so removal always goes to the owner
			// of this call.
			_removeRequest = removeRequest;

			if ( parameters == null )
			{
				failure(-1, "Failed to Post <" + typeof(T) + ">. url: " + url + ". No parameters supplied");
				yield break;
			}

			log("Posting <" + typeof(T) + ">. url: " + url);

			if ( !string.IsNullOrEmpty(jsonData) )
			{
				var encoding = new System.Text.UTF8Encoding();
				_www = new WWW(url, encoding.GetBytes(jsonData), parameters.headers);
			}
			else
			{
				var form = parameters.ToForm();
				_www = new WWW(url, form);
			}

			while ( !_www.isDone )
			{
				yield return null;
			}

			if ( !string.IsNullOrEmpty(_www.error) )
			{
				// The failure message carries both the error and any response body, which can hold
				// the server's explanation.
				_ErrorAndStop(_www.error + " -- " + _www.text, failure);
				yield break;
			}

			log("Post <" + typeof(T) + "> return information: " + _www.text);

			if ( !string.IsNullOrEmpty(_www.text) )
			{
				T returnData;
				try
				{
					// Every ".tag" in the text, including any inside values, becomes "tag". This
					// lets a field named tag receive a key that could not be a C# field name.
					returnData = JsonUtility.FromJson<T>(_www.text.Replace(".tag", "tag"));
				}
				catch ( Exception e )
				{
					_ErrorAndStop("failed parsing to json! " + e.Message, failure);
					yield break;
				}
				success(_requestId, returnData);
			}
			else
			{
				// An empty body still counts as success, with default(T), which is null for
				// reference types.
				success(_requestId, default(T));
			}

			_removeRequest(this);
		}

		/// <summary>
		/// Uses UnityWebRequest, which the using block disposes. Headers are applied to both the
		/// form and JSON variants. Only network errors go to failure. HTTP error statuses are not
		/// network errors, so their bodies fall through to parsing.
		/// </summary>
		public IEnumerator PostV2<T>(string url, ParameterCollection parameters, string jsonData,
			Action<long, T> success, Action<long, string> failure, Action<string> log,
			Action<BoxitRequest> removeRequest)
		{
			_removeRequest = removeRequest;

			if ( parameters == null )
			{
				failure(-1, "Failed to Post <" + typeof(T) + ">. url: " + url + ". No parameters supplied");
			}
			else
			{
				using ( var www = string.IsNullOrEmpty(jsonData)
					? UnityWebRequest.Post(url, parameters.ToForm())
					: new UnityWebRequest(url, "POST", new DownloadHandlerBuffer(),
						new UploadHandlerRaw(new System.Text.UTF8Encoding().GetBytes(jsonData))) )
				{
					if ( parameters.headers != null && parameters.headers.Count > 0 )
					{
						foreach ( var parameter in parameters.headers )
						{
							www.SetRequestHeader(parameter.Key, parameter.Value);
						}
					}

					// Yielding the async operation resumes the coroutine once the request has
					// finished.
					yield return www.Send();

					if ( www.isNetworkError )
					{
						Debug.LogError(www.error);
						failure(_requestId, www.error);
					}
					else
					{
						if ( !string.IsNullOrEmpty(www.downloadHandler.text) )
						{
							try
							{
								var returnData = JsonUtility.FromJson<T>(www.downloadHandler.text.Replace(".tag", "tag"));
								success(_requestId, returnData);
							}
							catch ( Exception e )
							{
								// Logs the raw reply to the Unity console, while the failure
								// callback gets only the exception message.
								Debug.LogException(new Exception("failed parsing to json! " + www.downloadHandler.text));
								failure(_requestId, "failed parsing to json! " + e.Message);
							}
						}
						else
						{
							success(_requestId, default(T));
						}
					}

					// Runs after both network failure and success, inside the using block, before
					// the request is disposed.
					_removeRequest(this);
				}
			}
		}

		public IEnumerator DownloadFile(string url, string remotePath, string localPath, bool overwriteLocal,
			Action<long, string> success, Action<long, float> progress, Action<long, string> warning,
			Action<long, string> failure, Action<string> log, Action<BoxitRequest> removeRequest)
		{
			_removeRequest = removeRequest;

			// Make sure we are allowed to overwrite
			if ( !overwriteLocal && File.Exists(localPath) )
			{
				// Reports a warning rather than failure and removes the request without any
				// network call.
				_WarnAndStop("File already exists locally at [" + localPath + "] and overwrite is set to false. No download performed.", warning);
				yield break;
			}

			log("Downloading. url: " + url);

			_www = new WWW(url);

			progress(_requestId, 0f);
			while ( !_www.isDone )
			{
				progress(_requestId, _www.progress);
				yield return null;
			}

			// Reported before the error check, so a failed download sends 1 and then -1.
			progress(_requestId, 1f);

			if ( !string.IsNullOrEmpty(_www.error) )
			{
				progress(_requestId, -1f);
				_ErrorAndStop(_www.error, failure);
				yield break;
			}

			log("Download return information: [" + _www.text + "]");

			if ( _www.bytes != null )
			{
				FileStream file = null;
				var creationError = false;
				var localDirectory = new FileInfo(localPath).Directory.FullName;

				try
				{
					// Create the directory if necessary
					Directory.CreateDirectory(localDirectory);
				}
				catch ( Exception e )
				{
					creationError = true;
					progress(_requestId, -1f);
					_ErrorAndStop("Failed to create directory [" + localDirectory + "]. Error: " + e.Message, failure);
					yield break;
				}

				if ( !creationError )
				{
					try
					{
						// FileMode.Create truncates an existing file, which the overwrite check
						// above has already allowed.
						file = new FileStream(localPath, FileMode.Create, FileAccess.Write);
						file.Write(_www.bytes, 0, _www.bytes.Length);
						file.Close();
						file.Dispose();

						success(_requestId, localPath);
					}
					catch ( Exception e )
					{
						if ( file != null )
						{
							file.Close();
							file.Dispose();
						}
						progress(_requestId, -1f);
						_ErrorAndStop("Failed to download file [" + remotePath + "] to local path [" + localPath + "]. Error: " + e.Message, failure);
						yield break;
					}
				}
			}
			else
			{
				// Without bytes, success receives this message in place of the local path.
				success(_requestId, "File data was empty.");
			}

			log("File downloaded to " + localPath);

			// The owner removes the request before the final -1 progress call, so that call still
			// arrives after removal.
			_removeRequest(this);

			progress(_requestId, -1f);
		}

		public IEnumerator DownloadThumbnail(string url, string remotePath, int width, int height,
			Action<long, Texture2D> success, Action<long, float> progress, Action<long, string> failure,
			Action<string> log, Action<BoxitRequest> removeRequest)
		{
			_removeRequest = removeRequest;

			log("Downloading thumbnail. url: " + url);

			_www = new WWW(url);

			progress(_requestId, 0f);
			while ( !_www.isDone )
			{
				progress(_requestId, _www.progress);
				yield return null;
			}

			progress(_requestId, 1f);

			if ( !string.IsNullOrEmpty(_www.error) )
			{
				_ErrorAndStop(_www.error, failure);
				yield break;
			}

			log("Download return information: [" + _www.text + "]");

			if ( _www.bytes != null )
			{
				// LoadImage replaces these dimensions with those of the decoded image. Its result
				// is not checked, so success gets the texture either way.
				var texture = new Texture2D(width, height);
				texture.LoadImage(_www.bytes);

				success(_requestId, texture);
			}
			else
			{
				success(_requestId, null);
			}

			_removeRequest(this);

			progress(_requestId, -1f);
		}

		public IEnumerator UploadFile(string url, ParameterCollection parameters, string localPath, string remotePath,
			Action<long, Metadata> success, Action<long, float> progress, Action<long, string> failure,
			Action<string> log, Action<BoxitRequest> removeRequest)
		{
			_removeRequest = removeRequest;

			log("Uploading. url: " + url);

			// The local path is resolved under persistentDataPath. Path.Combine returns localPath
			// unchanged when it is already absolute.
			localPath = Path.Combine(Application.persistentDataPath, localPath);

			var fileInfo = new FileInfo(localPath);
			FileStream file = null;
			byte[] data;
			try
			{
				file = new FileStream(fileInfo.FullName, FileMode.Open, FileAccess.Read);
				var binaryReader = new BinaryReader(file);
				var numBytes = fileInfo.Length;
				// The whole file is read into memory in one buffer, and its length is cast to int.
				data = binaryReader.ReadBytes((int)numBytes);
				binaryReader.Close();
				file.Close();
				file.Dispose();
			}
			catch ( Exception e )
			{
				if ( file != null )
				{
					file.Close();
					file.Dispose();
				}
				_ErrorAndStop("Failed to read file [" + localPath + "]. Error: " + e.Message, failure);
				yield break;
			}

			_www = new WWW(url, data, parameters.headers);

			progress(_requestId, 0f);
			while ( !_www.isDone )
			{
				// Reports the upload fraction, not the download fraction that the download
				// coroutines use.
				progress(_requestId, _www.uploadProgress);
				yield return null;
			}

			progress(_requestId, 1f);

			if ( !string.IsNullOrEmpty(_www.error) )
			{
				progress(_requestId, -1f);
				_ErrorAndStop(_www.error, failure);
				yield break;
			}

			log("Upload return information: [" + _www.text + "]");

			if ( !string.IsNullOrEmpty(_www.text) )
			{
				Metadata returnData;
				try
				{
					// Uses the same ".tag" rewrite as the posts, parsing into Metadata.
					returnData = JsonUtility.FromJson<Metadata>(_www.text.Replace(".tag", "tag"));
				}
				catch ( Exception e )
				{
					progress(_requestId, -1f);
					_ErrorAndStop("failed parsing to json! " + e.Message, failure);
					yield break;
				}
				success(_requestId, returnData);
			}
			else
			{
				// An empty reply is treated as a successful upload with null metadata.
				success(_requestId, null);
			}

			_removeRequest(this);

			progress(_requestId, -1f);
		}

		/// <summary>
		/// Failure is reported before removal, so the callback still runs while the owner tracks
		/// this request.
		/// </summary>
		private void _ErrorAndStop(string message, Action<long, string> failure)
		{
			failure(_requestId, message);
			_removeRequest(this);
		}

		/// <summary>
		/// Mirrors _ErrorAndStop for non-fatal outcomes, such as refusing to overwrite a file.
		/// </summary>
		private void _WarnAndStop(string message, Action<long, string> warning)
		{
			warning(_requestId, message);
			_removeRequest(this);
		}
	}
}
