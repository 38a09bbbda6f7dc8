/*
 * Protobuf-net contracts for SKU activation, movie progress and menu state. ProtoMember numbers
 * identify fields in the binary form, so existing numbers must stay unchanged for saved bytes to
 * read back. Field initializers give a new file a BlockSpeed of 1, an empty SKU list and a
 * non-null MovieData.
 */
using System.Collections.Generic;
using RalviTor.Framework;
using UnityEngine;
using LitJson;

using ProtoBuf;


namespace Mirenor.PaiBloks
{
    [System.Serializable]
    [ProtoContract]
    public class SKUSavedData
    {
        [ProtoMember(1)]
        public bool Activated = false;
        [ProtoMember(2)]
        public int SKUID { get; set; }
    }

    [System.Serializable]
    [ProtoContract]
    public class MovieSavedData
    {
        [ProtoMember(1)]
        public int Index { get; set; }

        [ProtoMember(2)]
        public int ScanTime { get; set; }
    }


    [System.Serializable]
    [ProtoContract]
    public  class SKUSavedDataFile
    {
        [ProtoMember(1)]
        public int CarListPageIndex { get; set; }

        [ProtoMember(2)]
        public int MoreInfoPageIndex { get; set; }

        [ProtoMember(3)]
        public int BlockSpeed = 1;

        [ProtoMember(4)]
        public int SKUMenuSelectedSKUID { get; set; }

        [ProtoMember(5)]
        public List<SKUSavedData> Datas = new List<SKUSavedData>();

        [ProtoMember(6)]
        public int MoreInfoCheckIndex { get; set; }

        [ProtoMember(7)]
        public MovieSavedData MovieData = new MovieSavedData();
    }
}
