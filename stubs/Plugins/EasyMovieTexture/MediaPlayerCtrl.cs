// Stand-in for the EasyMovieTexture plug-in: opens a local or http(s) MP4, reports ready, plays it for its `mvhd` duration and reports the end.
using System;
using System.IO;
using System.Text;
using UnityEngine;

public class MediaPlayerCtrl : MonoBehaviour
{
    public enum MEDIAPLAYER_STATE
    {
        NOT_READY,
        READY,
        END,
        PLAYING,
        PAUSED,
        STOPPED,
        ERROR
    }

    public enum MEDIAPLAYER_ERROR
    {
        MEDIA_ERROR_UNKNOWN = 1,
        MEDIA_ERROR_IO = -1004
    }

    public delegate void VideoReady();
    public delegate void VideoEnd();
    public delegate void VideoFirstFrameReady();
    public delegate void VideoError(MEDIAPLAYER_ERROR errorCode, MEDIAPLAYER_ERROR errorCodeExtra);

    public string m_strFileName = string.Empty;
    public bool m_bAutoPlay = true;
    public bool m_bLoop;
    public bool m_bFullScreen;
    public Shader m_shaderYUV;

    public VideoReady OnReady;
    public VideoEnd OnEnd;
    public VideoFirstFrameReady OnVideoFirstFrameReady;
    public VideoError OnVideoError;

    private MEDIAPLAYER_STATE mState = MEDIAPLAYER_STATE.NOT_READY;
    private bool mLoading;
    private string mPath;
    private WWW mWWW;
    private float mDuration;
    private float mPosition;
    private bool mFirstFrameShown;
    private int mWidth;
    private int mHeight;

    private void Start()
    {
        if (m_bAutoPlay && !string.IsNullOrEmpty(m_strFileName) && !mLoading && mState == MEDIAPLAYER_STATE.NOT_READY)
        {
            Load(m_strFileName);
        }
    }

    public void Load(string strFileName)
    {
        UnLoad();
        m_strFileName = strFileName;
        mLoading = true;
        if (strFileName.StartsWith("http://") || strFileName.StartsWith("https://"))
        {
            // The whole file is downloaded before READY here, while the plug-in hands the URL to
            // the platform player, which streams it.
            mWWW = new WWW(strFileName);
        }
        else if (strFileName.StartsWith("file://"))
        {
            mPath = strFileName.Substring("file://".Length);
        }
        else
        {
            mPath = Path.IsPathRooted(strFileName) ? strFileName : Path.Combine(Application.streamingAssetsPath, strFileName);
        }
    }

    public void Play()
    {
        if (mState == MEDIAPLAYER_STATE.STOPPED || mState == MEDIAPLAYER_STATE.END)
        {
            mPosition = 0;
        }
        if (mState != MEDIAPLAYER_STATE.NOT_READY && mState != MEDIAPLAYER_STATE.ERROR)
        {
            mState = MEDIAPLAYER_STATE.PLAYING;
        }
    }

    public void Pause()
    {
        if (mState == MEDIAPLAYER_STATE.PLAYING)
        {
            mState = MEDIAPLAYER_STATE.PAUSED;
        }
    }

    public void Stop()
    {
        if (mState != MEDIAPLAYER_STATE.NOT_READY && mState != MEDIAPLAYER_STATE.ERROR)
        {
            mState = MEDIAPLAYER_STATE.STOPPED;
            mPosition = 0;
        }
    }

    public void UnLoad()
    {
        mState = MEDIAPLAYER_STATE.NOT_READY;
        mLoading = false;
        mWWW = null;
        mPath = null;
        mDuration = 0;
        mPosition = 0;
        mFirstFrameShown = false;
    }

    /// <summary>
    /// Empty in this stub; the plug-in's version releases the texture the video is drawn into.
    /// </summary>
    public void DeleteVideoTexture()
    {
    }

    public void Resize()
    {
    }

    public void ResizeTexture()
    {
    }

    public MEDIAPLAYER_STATE GetCurrentState()
    {
        return mState;
    }

    public int GetDuration()
    {
        return (int)(mDuration * 1000);
    }

    public int GetSeekPosition()
    {
        return (int)(mPosition * 1000);
    }

    public void SeekTo(int iSeek)
    {
        mPosition = Mathf.Clamp(iSeek / 1000f, 0, mDuration);
    }

    public int GetVideoWidth()
    {
        return mWidth;
    }

    public int GetVideoHeight()
    {
        return mHeight;
    }

    private void Update()
    {
        if (mLoading)
        {
            Prepare();
        }
        else if (mState == MEDIAPLAYER_STATE.PLAYING)
        {
            // No picture is decoded in this stub: the first playing Update only raises
            // OnVideoFirstFrameReady, and later ones advance mPosition by Time.deltaTime up to the
            // header's duration, whereas EasyMovieTexture takes both from its native player.
            if (!mFirstFrameShown)
            {
                mFirstFrameShown = true;
                if (OnVideoFirstFrameReady != null)
                {
                    OnVideoFirstFrameReady();
                }
                return;
            }
            mPosition += Time.deltaTime;
            if (mPosition < mDuration)
            {
                return;
            }
            if (m_bLoop)
            {
                mPosition = 0;
                return;
            }
            mPosition = mDuration;
            mState = MEDIAPLAYER_STATE.END;
            if (OnEnd != null)
            {
                OnEnd();
            }
        }
    }

    private void Prepare()
    {
        byte[] bytes = null;
        if (mWWW != null)
        {
            if (!mWWW.isDone)
            {
                return;
            }
            if (string.IsNullOrEmpty(mWWW.error))
            {
                bytes = mWWW.bytes;
            }
        }
        else if (File.Exists(mPath))
        {
            bytes = File.ReadAllBytes(mPath);
        }
        mLoading = false;
        mWWW = null;
        if (bytes == null)
        {
            Debug.LogError("MediaPlayerCtrl: cannot open " + m_strFileName);
            mState = MEDIAPLAYER_STATE.ERROR;
            if (OnVideoError != null)
            {
                OnVideoError(MEDIAPLAYER_ERROR.MEDIA_ERROR_UNKNOWN, MEDIAPLAYER_ERROR.MEDIA_ERROR_IO);
            }
            return;
        }
        ReadMovieHeader(bytes);
        mState = MEDIAPLAYER_STATE.READY;
        if (OnReady != null)
        {
            OnReady();
        }
        if (m_bAutoPlay)
        {
            Play();
        }
    }

    // Duration from moov/mvhd (timescale, duration), picture size from the first moov/trak/tkhd with a width.
    private void ReadMovieHeader(byte[] data)
    {
        // Only the MP4 header is read here, so a file with no moov box keeps a 1 s length and a
        // 0×0 size.
        mDuration = 1f;
        mWidth = 0;
        mHeight = 0;
        int moovEnd;
        int moov = FindBox(data, 0, data.Length, "moov", out moovEnd);
        if (moov < 0)
        {
            return;
        }
        int end;
        int mvhd = FindBox(data, moov, moovEnd, "mvhd", out end);
        if (mvhd >= 0)
        {
            bool v1 = data[mvhd] == 1;
            uint timescale = ReadUInt32(data, mvhd + (v1 ? 20 : 12));
            ulong duration = v1 ? ((ulong)ReadUInt32(data, mvhd + 24) << 32) | ReadUInt32(data, mvhd + 28) : ReadUInt32(data, mvhd + 16);
            if (timescale > 0)
            {
                mDuration = (float)((double)duration / timescale);
            }
        }
        int trakEnd;
        for (int trak = FindBox(data, moov, moovEnd, "trak", out trakEnd); trak >= 0 && mWidth == 0; trak = FindBox(data, trakEnd, moovEnd, "trak", out trakEnd))
        {
            int tkhd = FindBox(data, trak, trakEnd, "tkhd", out end);
            if (tkhd >= 0)
            {
                int size = tkhd + (data[tkhd] == 1 ? 88 : 76);
                mWidth = (int)(ReadUInt32(data, size) >> 16);
                mHeight = (int)(ReadUInt32(data, size + 4) >> 16);
            }
        }
    }

    private static int FindBox(byte[] data, int start, int end, string type, out int boxEnd)
    {
        int pos = start;
        while (pos + 8 <= end)
        {
            long size = ReadUInt32(data, pos);
            int header = 8;
            if (size == 1 && pos + 16 <= end)
            {
                size = ((long)ReadUInt32(data, pos + 8) << 32) | ReadUInt32(data, pos + 12);
                header = 16;
            }
            else if (size == 0)
            {
                size = end - pos;
            }
            if (size < header || pos + size > end)
            {
                break;
            }
            if (Encoding.ASCII.GetString(data, pos + 4, 4) == type)
            {
                boxEnd = (int)(pos + size);
                return pos + header;
            }
            pos += (int)size;
        }
        boxEnd = end;
        return -1;
    }

    private static uint ReadUInt32(byte[] data, int offset)
    {
        if (offset + 4 > data.Length)
        {
            return 0;
        }
        return (uint)(data[offset] << 24 | data[offset + 1] << 16 | data[offset + 2] << 8 | data[offset + 3]);
    }
}
