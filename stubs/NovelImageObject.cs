// Stand-in for the Novel host platform's image objects and study tree. It reads DICOM files for real
// with GDCM's C# binding (Debian's libgdcm-cil) and keeps the values it read, not GDCM objects.
using System.Collections.Generic;
using NovelImageInterface;

namespace NovelImageObjectNS
{
    public class NovelImageContainer
    {
        public NovelImageContainer ParentImageContainer { get; set; }
    }

    public class NovelStudy : NovelImageContainer
    {
    }

    public class NovelSeries : NovelImageContainer
    {
    }

    public class NovelImage
    {
        int m_nCol, m_nRow;

        public NovelImage(int nCol, int nRow)
        {
            m_nCol = nCol;
            m_nRow = nRow;
        }

        public void GetImageSize(ref int nCol, ref int nRow)
        {
            nCol = m_nCol;
            nRow = m_nRow;
        }
    }

    public class NovelInstance : NovelImageContainer
    {
        NovelImage m_pImage;
        bool m_bSigned;
        int m_nBitsAllocated, m_nBitsStored;

        public NovelInstance(string strFile, NovelImage pImage, bool bSigned, int nBitsAllocated, int nBitsStored)
        {
            FileName = strFile;
            m_pImage = pImage;
            m_bSigned = bSigned;
            m_nBitsAllocated = nBitsAllocated;
            m_nBitsStored = nBitsStored;
        }

        public string FileName { get; private set; }

        public NovelImage GetCurrentImage(INovelGeneralDrawingController pController)
        {
            return m_pImage;
        }

        public bool IsSigned()
        {
            return m_bSigned;
        }

        public int GetBitsAllocated()
        {
            return m_nBitsAllocated;
        }

        public int GetBitsStored()
        {
            return m_nBitsStored;
        }
    }

    public class NovelStudyTree
    {
        private static NovelStudyTree m_pInstance = new NovelStudyTree();

        // Studies and series by their instance UID.
        Dictionary<string, NovelImageContainer> m_mapContainer = new Dictionary<string, NovelImageContainer>();

        public static NovelStudyTree Instance()
        {
            return m_pInstance;
        }

        public void OpenDicomFile(string strFile, ref List<NovelInstance> listInstance)
        {
            gdcm.ImageReader pReader = new gdcm.ImageReader();
            pReader.SetFileName(strFile);
            if (!pReader.Read())
                return;

            gdcm.Image pImage = pReader.GetImage();
            gdcm.PixelFormat pFormat = pImage.GetPixelFormat();
            NovelInstance pInstance = new NovelInstance(strFile, new NovelImage((int)pImage.GetDimension(0), (int)pImage.GetDimension(1)),
                pFormat.GetPixelRepresentation() == 1, pFormat.GetBitsAllocated(), pFormat.GetBitsStored());

            gdcm.StringFilter pFilter = new gdcm.StringFilter();
            pFilter.SetFile(pReader.GetFile());
            NovelImageContainer pStudy = getContainer(pFilter.ToString(new gdcm.Tag(0x0020, 0x000D)), null);
            pInstance.ParentImageContainer = getContainer(pFilter.ToString(new gdcm.Tag(0x0020, 0x000E)), pStudy);
            listInstance.Add(pInstance);
        }

        private NovelImageContainer getContainer(string strUID, NovelImageContainer pParent)
        {
            NovelImageContainer pContainer;
            if (!m_mapContainer.TryGetValue(strUID, out pContainer))
            {
                pContainer = pParent == null ? (NovelImageContainer)new NovelStudy() : new NovelSeries();
                pContainer.ParentImageContainer = pParent;
                m_mapContainer[strUID] = pContainer;
            }
            return pContainer;
        }
    }
}
