/*
 * Holds 51 untyped values in slots c0 to c50, each read and written through its matching property
 * C0 to C50. The properties do no checks or conversion. A slot is null until it is set, and an
 * assigned value type is stored boxed.
 */
namespace Microsoft.WinControls.Default.DataGrid
{
    /// <summary>
    /// GridListView项表格数据单元
    /// </summary>
    public class GridListViewItemData
    {
        /// <summary>
        /// The number of slots is fixed by these declarations. There is no indexer or collection,
        /// so each slot is reached only through its own property, and nothing exists beyond slot
        /// 50.
        /// </summary>
        private object c0;
        private object c1;
        private object c2;
        private object c3;
        private object c4;
        private object c5;
        private object c6;
        private object c7;
        private object c8;
        private object c9;
        private object c10;
        private object c11;
        private object c12;
        private object c13;
        private object c14;
        private object c15;
        private object c16;
        private object c17;
        private object c18;
        private object c19;
        private object c20;
        private object c21;
        private object c22;
        private object c23;
        private object c24;
        private object c25;
        private object c26;
        private object c27;
        private object c28;
        private object c29;
        private object c30;
        private object c31;
        private object c32;
        private object c33;
        private object c34;
        private object c35;
        private object c36;
        private object c37;
        private object c38;
        private object c39;
        private object c40;
        private object c41;
        private object c42;
        private object c43;
        private object c44;
        private object c45;
        private object c46;
        private object c47;
        private object c48;
        private object c49;
        private object c50;

        #region 属性

        /// <summary>
        /// C0
        /// </summary>
        public object C0
        {
            // Each getter returns exactly what its setter last stored, null included, and no
            // property touches another slot.
            get { return c0; }
            set { c0 = value; }
        }

        /// <summary>
        /// C1
        /// </summary>
        public object C1
        {
            get { return c1; }
            set { c1 = value; }
        }

        /// <summary>
        /// C2
        /// </summary>
        public object C2
        {
            get { return c2; }
            set { c2 = value; }
        }

        /// <summary>
        /// C3
        /// </summary>
        public object C3
        {
            get { return c3; }
            set { c3 = value; }
        }

        /// <summary>
        /// C4
        /// </summary>
        public object C4
        {
            get { return c4; }
            set { c4 = value; }
        }

        /// <summary>
        /// C5
        /// </summary>
        public object C5
        {
            get { return c5; }
            set { c5 = value; }
        }

        /// <summary>
        /// C6
        /// </summary>
        public object C6
        {
            get { return c6; }
            set { c6 = value; }
        }

        /// <summary>
        /// C7
        /// </summary>
        public object C7
        {
            get { return c7; }
            set { c7 = value; }
        }

        /// <summary>
        /// C8
        /// </summary>
        public object C8
        {
            get { return c8; }
            set { c8 = value; }
        }

        /// <summary>
        /// C9
        /// </summary>
        public object C9
        {
            get { return c9; }
            set { c9 = value; }
        }

        /// <summary>
        /// C10
        /// </summary>
        public object C10
        {
            get { return c10; }
            set { c10 = value; }
        }

        /// <summary>
        /// C11
        /// </summary>
        public object C11
        {
            get { return c11; }
            set { c11 = value; }
        }

        /// <summary>
        /// C12
        /// </summary>
        public object C12
        {
            get { return c12; }
            set { c12 = value; }
        }

        /// <summary>
        /// C13
        /// </summary>
        public object C13
        {
            get { return c13; }
            set { c13 = value; }
        }

        /// <summary>
        /// C14
        /// </summary>
        public object C14
        {
            get { return c14; }
            set { c14 = value; }
        }

        /// <summary>
        /// C15
        /// </summary>
        public object C15
        {
            get { return c15; }
            set { c15 = value; }
        }

        /// <summary>
        /// C16
        /// </summary>
        public object C16
        {
            get { return c16; }
            set { c16 = value; }
        }

        /// <summary>
        /// C17
        /// </summary>
        public object C17
        {
            get { return c17; }
            set { c17 = value; }
        }

        /// <summary>
        /// C18
        /// </summary>
        public object C18
        {
            get { return c18; }
            set { c18 = value; }
        }

        /// <summary>
        /// C19
        /// </summary>
        public object C19
        {
            get { return c19; }
            set { c19 = value; }
        }

        /// <summary>
        /// C20
        /// </summary>
        public object C20
        {
            get { return c20; }
            set { c20 = value; }
        }

        /// <summary>
        /// C21
        /// </summary>
        public object C21
        {
            get { return c21; }
            set { c21 = value; }
        }

        /// <summary>
        /// C22
        /// </summary>
        public object C22
        {
            get { return c22; }
            set { c22 = value; }
        }

        /// <summary>
        /// C23
        /// </summary>
        public object C23
        {
            get { return c23; }
            set { c23 = value; }
        }

        /// <summary>
        /// C24
        /// </summary>
        public object C24
        {
            get { return c24; }
            set { c24 = value; }
        }

        /// <summary>
        /// C25
        /// </summary>
        public object C25
        {
            get { return c25; }
            set { c25 = value; }
        }

        /// <summary>
        /// C26
        /// </summary>
        public object C26
        {
            get { return c26; }
            set { c26 = value; }
        }

        /// <summary>
        /// C27
        /// </summary>
        public object C27
        {
            get { return c27; }
            set { c27 = value; }
        }

        /// <summary>
        /// C28
        /// </summary>
        public object C28
        {
            get { return c28; }
            set { c28 = value; }
        }

        /// <summary>
        /// C29
        /// </summary>
        public object C29
        {
            get { return c29; }
            set { c29 = value; }
        }

        /// <summary>
        /// C30
        /// </summary>
        public object C30
        {
            get { return c30; }
            set { c30 = value; }
        }

        /// <summary>
        /// C31
        /// </summary>
        public object C31
        {
            get { return c31; }
            set { c31 = value; }
        }

        /// <summary>
        /// C32
        /// </summary>
        public object C32
        {
            get { return c32; }
            set { c32 = value; }
        }

        /// <summary>
        /// C33
        /// </summary>
        public object C33
        {
            get { return c33; }
            set { c33 = value; }
        }

        /// <summary>
        /// C34
        /// </summary>
        public object C34
        {
            get { return c34; }
            set { c34 = value; }
        }

        /// <summary>
        /// C35
        /// </summary>
        public object C35
        {
            get { return c35; }
            set { c35 = value; }
        }

        /// <summary>
        /// C36
        /// </summary>
        public object C36
        {
            get { return c36; }
            set { c36 = value; }
        }

        /// <summary>
        /// C37
        /// </summary>
        public object C37
        {
            get { return c37; }
            set { c37 = value; }
        }

        /// <summary>
        /// C38
        /// </summary>
        public object C38
        {
            get { return c38; }
            set { c38 = value; }
        }

        /// <summary>
        /// C39
        /// </summary>
        public object C39
        {
            get { return c39; }
            set { c39 = value; }
        }

        /// <summary>
        /// C40
        /// </summary>
        public object C40
        {
            get { return c40; }
            set { c40 = value; }
        }

        /// <summary>
        /// C41
        /// </summary>
        public object C41
        {
            get { return c41; }
            set { c41 = value; }
        }

        /// <summary>
        /// C42
        /// </summary>
        public object C42
        {
            get { return c42; }
            set { c42 = value; }
        }

        /// <summary>
        /// C43
        /// </summary>
        public object C43
        {
            get { return c43; }
            set { c43 = value; }
        }

        /// <summary>
        /// C44
        /// </summary>
        public object C44
        {
            get { return c44; }
            set { c44 = value; }
        }

        /// <summary>
        /// C45
        /// </summary>
        public object C45
        {
            get { return c45; }
            set { c45 = value; }
        }

        /// <summary>
        /// C46
        /// </summary>
        public object C46
        {
            get { return c46; }
            set { c46 = value; }
        }

        /// <summary>
        /// C47
        /// </summary>
        public object C47
        {
            get { return c47; }
            set { c47 = value; }
        }

        /// <summary>
        /// C48
        /// </summary>
        public object C48
        {
            get { return c48; }
            set { c48 = value; }
        }

        /// <summary>
        /// C49
        /// </summary>
        public object C49
        {
            get { return c49; }
            set { c49 = value; }
        }

        /// <summary>
        /// C50
        /// </summary>
        public object C50
        {
            get { return c50; }
            set { c50 = value; }
        }

        #endregion
    }
}
