/*
 * Holds the fixed strings the client shares with its data service: table names, user and file
 * column names, permission labels, capacity fields, personnel fields and the four role names. All
 * members are compile-time constants, so callers pass or compare them as literal text, and a
 * changed value must still match the other side exactly.
 */
namespace userwebfiles
{
    class Constants
    {
        // table name,
        public const string COMPANY_TABLE = "公司表";
        public const string PERSONNEL_TABLE = "人事管理表";
        public const string DEPARTMENT_TABLE = "部门表";
        public const string TEAM_TABLE = "分组表";
        public const string POWER_TABLE = "权限表";
        public const string USERLIST_TABLE = "职员表";
        public const string FILE_SHARE_TABLE = "共享文件列表";
        public const string FILE_PRIVATE_TABLE = "私有文件列表";
        public const string PERSON_INFO_TABLE = "人员信息列表";

        /// <summary>
        /// User column names; USER_ROLE holds the same text as PERSON_ROLE below.
        /// </summary>
        public const string USER_ID = "用户ID";
        public const string USER_NAME = "用户姓名";
        public const string USER_ROLE = "用户角色";
        public const string USER_DEPARTMENT = "所属部门";
        public const string USER_TEAM = "所属分组";

        /// <summary>
        /// Ten permission labels, the same count as the slots in Program.UserPower.
        /// </summary>
        public const string POWER_DOWNLOAD = "下载";
        public const string POWER_CREATE_DIR = "创建文件夹";
        public const string POWER_MOVE = "移动文件";
        public const string POWER_RENAME = "重命名";
        public const string POWER_DELETE_FILE = "删除文件";
        public const string POWER_DELETE_DIR = "删除文件夹";
        public const string POWER_UPLOAD_TO_COMPANY = "上传至全局共享";
        public const string POWER_UPLOAD_TO_DEPARTMENT = "上传至部门共享";
        public const string POWER_UPLOAD_TO_TEAM = "上传至组内共享";
        public const string POWER_SEND_PERSONNEL_FILE = "发送文件";

        /// <summary>
        /// Department, team and capacity fields; capacity is split into department, team, used and
        /// available amounts.
        /// </summary>
        public const string DEPARTMENT_NAME = "部门名称";
        public const string TEAM_NAME = "分组名称";
        public const string ADMIN_ID = "部门管理员ID";
        public const string ADVANCE_USER_ID = "高级用户ID";
        public const string NETDISK_CAPACITY = "网盘容量";
        public const string CAPACITY_DEPARTMENT = "分区容量";
        public const string CAPACITY_TEAM = "分组容量";
        public const string CAPACITY_USED = "已用空间";
        public const string CAPACITY_AVAILABLE = "可用空间";

        /// <summary>
        /// File listing columns, including author, sender and send time.
        /// </summary>
        public const string FILENAME = "名称";
        public const string FILE_SIZE = "大小";
        public const string CREATE_TIME = "创建时间";
        public const string MODIFY_TIME = "修改时间";
        public const string FILE_TYPE = "类型";
        public const string AUTHOR_ID = "作者";
        public const string SENDER_ID = "发送者";
        public const string SEND_TIME = "发送时间";

        public const string USER_UKSN = "用户EKEY号";
        public const string PERSON_JOBNUM = "员工工号";
        public const string COMPANYNAME = "公司名称";
        public const string PERSON_NAME = "员工姓名";
        public const string PERSON_SEX = "员工性别";
        /// <summary>
        /// Same text as DEPARTMENT_NAME, so either constant names the same column.
        /// </summary>
        public const string DEPARTMENTNAME = "部门名称";
        public const string PERSON_ROLE = "用户角色";
        public const string TELEPHONE = "员工电话";
        public const string EMAIL = "邮箱地址";
        public const string ADDRESS = "员工地址";

        /// <summary>
        /// Role names, distinct from the numeric role strings that LoginCheck stores.
        /// </summary>
        public const string ROLE_SUPER_ADMIN = "超级管理员";
        public const string ROLE_ADMIN = "部门管理员";
        public const string ROLE_ADVANCED_USER = "高级用户";
        public const string ROLE_NORMAL_USER = "普通用户";
    }
}
